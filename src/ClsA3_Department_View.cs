/*
 * Looks up one department record in the h_v_A3_Department view, by item ID or by number, and
 * copies the first matching row into omodel. Both lookup methods build a query on MvarItemKey and
 * run it through this instance's oCn. If no rows come back they return false; otherwise they pass
 * the DataSet to GetInfo. The constructor sets the view name and the list query the base class
 * uses.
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
    /// 部门设置
    /// </summary>
    public class ClsA3_Department_View : ClsGy_Base_View
    {
        public ClsA3_Department_Model omodel = new ClsA3_Department_Model();
        private ClsCN oCn = new ClsCN();

        public ClsA3_Department_View()
        {
            this.MvarReportTitle = "部门设置";
            this.MvarItemKey = "h_v_A3_Department";
            // Lists only rows with HStopflag=0, sorted by HNumber, and uses display captions as
            // column aliases.
            this.SQLName = "Select HItemID,HNumber 部门代码,HName 部门 from h_v_A3_Department where HStopflag=0 Order by HNumber ";
        }
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Doubles each single quote so that O'Neil becomes O''Neil and stays inside its quoted
        /// literal; null becomes an empty string.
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

                // On zero rows this returns false before GetInfo runs, so omodel keeps whatever an
                // earlier lookup loaded.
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
                string sSql = "Select * from " + MvarItemKey + " Where HNumber='" + SqlStr(sNumber) + "'";

                Ds = oCn.RunProcReturn(sSql, MvarItemKey, ref ClsPub.sExeReturnInfo);

                if (Ds.Tables[0].Rows.Count == 0) { return false; }

                return GetInfo(Ds);
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// omodel is replaced with a new instance first, so no field from an earlier lookup
        /// survives. Only row 0 is read. A missing column, or a DBNull in HItemID passed to
        /// Convert.ToInt64, throws, and the exception is rethrown.
        /// </summary>
        public override bool GetInfo(DataSet DS)
        {
            try
            {
                omodel = new ClsA3_Department_Model();

                omodel.HItemID = Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = (DS.Tables[0].Rows[0]["HNumber"].ToString()).Trim();
                omodel.HName = (DS.Tables[0].Rows[0]["HName"].ToString()).Trim();
                omodel.HStopflag = ClsPub.isBool(DS.Tables[0].Rows[0]["HStopflag"]);
                omodel.HRemark = (DS.Tables[0].Rows[0]["HRemark"].ToString()).Trim();

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
