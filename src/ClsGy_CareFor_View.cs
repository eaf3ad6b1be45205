/*
 * Looks up care-for items in the Gy_CareFor table, either by internal ID or by code, and copies
 * the first matching row into omodel. GetInfoByID and GetInfoByNumber each run their own query and
 * then hand the DataSet to GetInfo. GetInfo replaces omodel with a fresh model before filling it.
 * The constructor also sets the list query used to show the active items. The class has its own
 * ClsCN connection and passes the shared static ClsPub.sExeReturnInfo to every query.
 */
using System;
using System.Data;
using Pub_Class;
using DBUtility;
using SQLHelper;
using Model;

namespace DAL
{
    /// <summary>
    /// 查询类
    /// </summary>
    public class ClsGy_CareFor_View : ClsGy_Base_View
    {
        /// <summary>
        /// GetInfo replaces this model on every successful lookup. Code that kept a reference to
        /// the old instance keeps seeing the old values.
        /// </summary>
        public ClsGy_CareFor_Model omodel = new ClsGy_CareFor_Model();
        private ClsCN oCn = new ClsCN();
        public ClsGy_CareFor_View()
            : base()
        {
            MvarReportTitle = "关怀项目设置";
            MvarItemKey = "Gy_CareFor";
            // The list query shows only rows with HStopflag=0, ordered by HItemID. It returns
            // HItemID first, then the code and name under display aliases.
            SQLName = "Select HItemID,HNumber 关怀项目代码,HName 关怀项目 from Gy_CareFor where HStopflag=0 Order by HItemID ";
        }

        #region  IDisposable 成员
        /// <summary>
        /// 释放由控件占用的所有资源
        /// </summary>
        public void Dispose()
        {
            // Only suppresses finalization and does not close or dispose oCn.
            GC.SuppressFinalize(this);
        }

        #endregion
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string sValue)
        {
            // Doubles each single quote so the value fits inside a quoted SQL literal, e.g. it's
            // becomes it''s. Null becomes an empty string.
            return sValue == null ? "" : sValue.Replace("'", "''");
        }
        /// <summary>
        /// 根据ItemID获取相应信息
        /// </summary>
        /// <param name="sItemID">ItemID</param>
        /// <returns>true=获取成功</returns>
        public override bool GetInfoByID(long sItemID)
        {
            DataSet Ds;	//结果集
            try
            {
                // The long ID is quoted as a literal here. ClsPub.sExeReturnInfo is a static
                // field, so every query that passes it writes to the same message text.
                Ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                // When no row matches, the method returns false without calling GetInfo, so the
                // current omodel is left unchanged.
                if (Ds.Tables[0].Rows.Count <= 0)
                {
                    return false;
                }
                else
                {
                    return GetInfo(Ds);
                }
            }
            catch (Exception Err)
            {
                throw Err;
            }
        }
        /// <summary>
        /// 根据代码获取相应信息
        /// </summary>
        /// <param name="sNumber">代码</param>
        /// <returns>true=有信息</returns>
        public override bool GetInfoByNumber(string sNumber)
        {
            DataSet Ds;	//结果集
            try
            {
                // The code is escaped with SqlText before it is embedded between quotes.
                Ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + SqlText(sNumber) + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count <= 0)
                {
                    return false;
                }
                else
                {
                    return GetInfo(Ds);
                }
            }
            catch (Exception Err)
            {
                throw Err;
            }
        }
        /// <summary>
        /// 根据结果集放到模型中
        /// </summary>
        /// <param name="Ds"></param>
        /// <returns>true</returns>
        public override bool GetInfo(DataSet Ds)
        {
            try
            {
                // A new model is created first, so any column not copied below has the model's
                // default value rather than a leftover from an earlier lookup.
                omodel = new ClsGy_CareFor_Model();
                //把信息放到模型中
                this.omodel.HItemID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HItemID"]);
                this.omodel.HNumber = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HNumber"]);
                this.omodel.HName = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HName"]);
                this.omodel.HShortNumber = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HShortNumber"]);
                this.omodel.HParentID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HParentID"]);
                this.omodel.HLevel = ClsPub.isLong(Ds.Tables[0].Rows[0]["HLevel"]);
                // The flags go through isBool. The Ctl classes in this program write these columns
                // as 1 or 0.
                this.omodel.HEndFlag = ClsPub.isBool(Ds.Tables[0].Rows[0]["HEndFlag"]);
                this.omodel.HStopflag = ClsPub.isBool(Ds.Tables[0].Rows[0]["HStopflag"]);
                this.omodel.HRemark = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HRemark"]);
                this.omodel.HHelpCode = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HHelpCode"]);
                return true;
            }
            catch (Exception Err)
            {
                throw Err;
            }
        }
    }
}
