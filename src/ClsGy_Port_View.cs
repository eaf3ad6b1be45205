/*
 * Loads one Gy_Port row by ID or by number into omodel for callers to read. GetInfoByID and
 * GetInfoByNumber build a SELECT * and return false when no row comes back. Otherwise they hand
 * the data set to GetInfo, which replaces omodel and copies row 0 column by column. Exceptions are
 * rethrown to the caller rather than turned into false.
 */
using System;
using System.Data;
using Model;
using SQLHelper;
using Pub_Class;
using System.Windows.Forms;
using DBUtility;

namespace DAL
{
    /// <summary>
    /// 港口的查看操作类
    /// </summary>
    public class ClsGy_Port_View : ClsGy_Base_View
    {
        /// <summary>
        /// Read by callers after a lookup returns true; a false result leaves the previous contents
        /// in place.
        /// </summary>
        public ClsGy_Port_Model omodel = new ClsGy_Port_Model();

        private ClsCN oCn = new ClsCN();

        /// <summary>
        /// 初始化
        /// </summary>
        public ClsGy_Port_View()
            : base()
        {
            MvarReportTitle = "港口设置";
            MvarItemKey = "Gy_Port";
            // List query kept on the base class: active rows only (HStopflag=0), ordered by
            // HItemID, with code and name given display aliases.
            SQLName = "Select HItemID,HNumber 港口代码,HName 港口 from Gy_Port where HStopflag=0 Order by HItemID ";
        }

        private static string SqlText(string sValue)
        {
            // Doubles each single quote so the value fits inside a quoted literal, e.g. a'b
            // becomes a''b; null becomes an empty string.
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose() { GC.SuppressFinalize(this); }

        /// <summary>
        /// 根据级ID获得完整信息
        /// </summary>
        /// <param name="sItemID"></param>
        /// <returns></returns>
        public override bool GetInfoByID(Int64 sItemID)
        {
            DataSet Ds;
            bool aValue;
            try
            {
                // The numeric ID is formatted into quoted text, e.g. 7 gives Where HItemID='7'.
                Ds = this.oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count == 0) { return false; }
                aValue = this.GetInfo(Ds);
                return aValue;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 根据级代码获得完整信息
        /// </summary>
        /// <param name="sNumber"></param>
        /// <returns></returns>
        public override bool GetInfoByNumber(string sNumber)
        {
            DataSet Ds;
            bool aValue;
            try
            {
                // The number filter does not check HStopflag, so stopped rows are found too; with
                // duplicate numbers only the first returned row is used.
                Ds = this.oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + SqlText(sNumber) + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count == 0) { return false; }
                aValue = this.GetInfo(Ds);
                return aValue;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 根据数据集获得基相关要本信息
        /// </summary>
        /// <param name="Ds"></param>
        /// <returns></returns>
        public override bool GetInfo(DataSet Ds)
        {
            try
            {
                // A fresh model is built on each call so no value from an earlier row remains.
                omodel = new ClsGy_Port_Model();
                omodel.HItemID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HNumber"]);
                omodel.HName = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HName"]);
                omodel.HShortNumber = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HShortNumber"]);
                omodel.HParentID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HParentID"]);
                omodel.HLevel = ClsPub.isLong(Ds.Tables[0].Rows[0]["HLevel"]);
                omodel.HEndFlag = ClsPub.isBool(Ds.Tables[0].Rows[0]["HEndFlag"]);
                omodel.HStopflag = ClsPub.isBool(Ds.Tables[0].Rows[0]["HStopflag"]);
                omodel.HRemark = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HRemark"]);
                omodel.HHelpCode = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HHelpCode"]);
                // HEngName and HCIQNo are read like the other text columns, so the table must have
                // both or the indexer throws.
                omodel.HEngName = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HEngName"]);
                omodel.HCIQNo = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HCIQNo"]);
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
