/*
 * Fetches one supplier-indicator record from the Gy_SupTarget table, by HItemID or by HNumber,
 * into omodel. The fields include the hierarchy columns and an HType string. The two lookup
 * methods run a query through this instance's oCn, return false if it yields no rows, and
 * otherwise let GetInfo copy row 0. The constructor sets the table name and an active-only list
 * query ordered by HItemID.
 */
using DBUtility;
using Model;
using Pub_Class;
using SQLHelper;
using System;
using System.Data;
using System.Linq;
namespace DAL
{
    /// <summary>
    /// 供应商指标设置（合同专用）
    /// </summary>
    public class ClsGy_SupTarget_View : ClsGy_Base_View
    {
        public ClsGy_SupTarget_Model omodel = new ClsGy_SupTarget_Model();
        private ClsCN oCn = new ClsCN();

        public ClsGy_SupTarget_View()
        {
            this.MvarReportTitle = "供应商指标设置";
            this.MvarItemKey = "Gy_SupTarget";
            // The list shows only rows with HStopflag=0, with captioned columns, in HItemID order.
            this.SQLName = "Select HItemID,HNumber 供应商指标代码,HName 供应商指标 from Gy_SupTarget where HStopflag=0 Order by HItemID ";
        }
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Turns each ' into '' so the value cannot end its SQL string literal early; a null input
        /// yields "".
        /// </summary>
        private static string SqlStr(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        public override bool GetInfoByID(long sItemID)
        {
            try
            {
                DataSet Ds;
                string sSql = "Select * from " + MvarItemKey + " Where HItemID='" + sItemID.ToString() + "'";

                Ds = oCn.RunProcReturn(sSql, MvarItemKey, ref ClsPub.sExeReturnInfo);

                // Returns false when the ID matches nothing; omodel then still holds the last
                // record loaded.
                if (Ds.Tables[0].Rows.Count == 0) { return false; }

                return GetInfo(Ds);
            }
            catch (Exception ex) { throw ex; }

        }
        public override bool GetInfoByNumber(string sNumber)
        {
            try
            {
                DataSet Ds;
                // Matching on HNumber can return several rows; only the first one reaches omodel.
                string sSql = "Select * from " + MvarItemKey + " Where HNumber='" + SqlStr(sNumber) + "'";

                Ds = oCn.RunProcReturn(sSql, MvarItemKey, ref ClsPub.sExeReturnInfo);

                if (Ds.Tables[0].Rows.Count == 0) { return false; }

                return GetInfo(Ds);
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// A fresh model is created before filling, so a failed conversion leaves an empty model
        /// rather than a mix of old and new values. HType is read here as a string. Any exception,
        /// including one for a missing column, is rethrown.
        /// </summary>
        public override bool GetInfo(DataSet Ds)
        {
            try
            {
                omodel = new ClsGy_SupTarget_Model();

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
                omodel.HType = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HType"]);

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
