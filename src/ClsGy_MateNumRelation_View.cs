/*
 * Reads customer-to-material records from the Gy_MateNumRelation table into the omodel field. A
 * lookup by HItemID or by HNumber runs one query; an empty result returns false with omodel left
 * as it was. Otherwise the DataSet goes to GetInfo, which builds a new model from the first row,
 * including the customer and material ids, and returns true. SQLName is the list query of active
 * rows ordered by HItemID.
 */
using System;
using System.Data;
using Pub_Class;
using Model;
using SQLHelper;
namespace DAL
{
    /// <summary>
    /// 数据视图层
    /// </summary>
    public class ClsGy_MateNumRelation_View :DBUtility.ClsGy_Base_View
    {
        #region   变量

        /// <summary>
        /// Swapped for a new instance by every successful GetInfo, so callers should read it again
        /// after each lookup.
        /// </summary>
        public Model.ClsGy_MateNumRelation_Model omodel = new Model.ClsGy_MateNumRelation_Model();
        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();

        #endregion 变量

        #region   构造函数

        /// <summary>
        /// MvarItemKey names the table queried by both lookups and is passed to RunProcReturn as
        /// its second argument.
        /// </summary>
        public ClsGy_MateNumRelation_View()
        {
            //报表标题
            MvarReportTitle = "客户对应物料设置";
            //传递key
            MvarItemKey = "Gy_MateNumRelation";
            //编辑列表
            SQLName = "Select HItemID,HNumber 客户对应物料代码,HName 客户对应物料 from Gy_MateNumRelation where HStopflag=0 Order by HItemID ";

        }

        #endregion 构造函数

        #region   释放资源

        public void Dispose()
        {
            // Only tells the runtime to skip finalization; the oCn connection object is left as it
            // is.
            GC.SuppressFinalize(this);
        }

        #endregion 释放资源

        #region   重载方法

        /// <summary>
        /// 通过ItemID查找' 
        /// </summary>
        /// <param name="sItemID">ItemID</param>
        /// <returns>Model</returns>
        public override bool GetInfoByID(long sItemID)
        {
            DataSet oDs;
            try
            {
                // The numeric id is placed inside quotes in the SQL text, e.g. 7 becomes
                // HItemID='7'.
                oDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                // Stops before GetInfo, which reads Rows[0] and would throw on an empty table.
                if (oDs.Tables[0].Rows.Count == 0) return false;
                return GetInfo(oDs);
            }
            catch (Exception Err)
            {
                throw Err;
            }
        }

        /// <summary>
        /// 通过编码查找' 
        /// </summary>
        /// <param name="sNumber">编码</param>
        /// <returns>Model</returns>
        public override bool GetInfoByNumber(string sNumber)
        {
            DataSet oDs;
            try
            {
                // Quotes are doubled and a null code is sent as an empty string, e.g. x'y becomes
                // 'x''y'.
                oDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber ?? "").Replace("'", "''") + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (oDs.Tables[0].Rows.Count == 0) return false;
                return GetInfo(oDs);
            }
            catch (Exception Err)
            {
                throw Err;
            }
        }

        /// <summary>
        /// 查找赋值' 
        /// </summary>
        /// <param name="Ds">Ds</param>
        /// <returns>Model</returns>
        public override bool GetInfo(DataSet Ds)
        {
            //初始化
            try
            {
                // A fresh model, so values from a previous lookup cannot leak into this one; only
                // the first row is used.
                omodel = new Model.ClsGy_MateNumRelation_Model();
                omodel.HItemID = ClsPub. isLong(Ds.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = ClsPub. isStrNull(Ds.Tables[0].Rows[0]["HNumber"]);
                omodel.HName = ClsPub. isStrNull(Ds.Tables[0].Rows[0]["HName"]);
                omodel.HShortNumber = ClsPub. isStrNull(Ds.Tables[0].Rows[0]["HShortNumber"]);
                omodel.HParentID = ClsPub. isLong(Ds.Tables[0].Rows[0]["HParentID"]);
                omodel.HLevel = ClsPub. isLong(Ds.Tables[0].Rows[0]["HLevel"]);
                omodel.HEndFlag = ClsPub. isBool(Ds.Tables[0].Rows[0]["HEndFlag"]);
                omodel.HStopflag = ClsPub. isBool(Ds.Tables[0].Rows[0]["HStopflag"]);
                omodel.HRemark = ClsPub. isStrNull(Ds.Tables[0].Rows[0]["HRemark"]);
                omodel.HHelpCode = ClsPub. isStrNull(Ds.Tables[0].Rows[0]["HHelpCode"]);
                // HCusID and HMaterID are read like the other columns, so the result must contain
                // both or the indexer throws.
                omodel.HCusID = ClsPub. isLong(Ds.Tables[0].Rows[0]["HCusID"]);
                omodel.HMaterID = ClsPub. isLong(Ds.Tables[0].Rows[0]["HMaterID"]);
                // True here means every listed column existed and converted.
                return true;
            }
            catch (Exception Err)
            {
                // Passed on unchanged to the caller; no state is rolled back.
                throw Err;
            }
        }

        #endregion 重载方法
    }
}
