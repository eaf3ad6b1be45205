/*
 * Reads currency records from the h_v_K3_Currency source into the public omodel field. A lookup by
 * ID or by code runs a query and, if any row returns, GetInfo fills a new model from the first
 * row. Only the ID, code, name, stop flag, remark and HhgNumber are read. SQLName lists active
 * currencies ordered by code.
 */
using System;
using System.Data;
using DBUtility;
using SQLHelper;
using Pub_Class;
using Model;

namespace DAL
{
    public class ClsK3_Currency_View : ClsGy_Base_View 
    {
        public ClsK3_Currency_Model omodel = new ClsK3_Currency_Model();
        private ClsCN oCn = new ClsCN();

        public ClsK3_Currency_View()
        {
            MvarReportTitle = "币别设置";
            MvarItemKey = "h_v_K3_Currency";
            // Ordered by HNumber rather than by ID, unlike the Gy_ lists.
            SQLName = "Select HItemID,HNumber 币别代码,HName 币别 from h_v_K3_Currency where HStopflag=0 Order by HNumber ";
        }

        private static string SqlStr(string s)
        {
            return s == null ? "" : s.Replace("'", "''");
        }

        /// <summary>
        /// Only suppresses finalization; oCn is not released here.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        public override bool GetInfoByID(Int64 sItemID)
        {
            DataSet Ds;
            bool res;
            try
            {
                // The ID is sent as a quoted literal, so the match relies on the database
                // converting it.
                string str = "Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'";
                Ds = oCn.RunProcReturn(str, MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count == 0)
                {
                    res = false;
                }
                else res = GetInfo(Ds);
            }
            catch (Exception ex)
            { throw ex; }
            return res;
        }

        public override bool GetInfoByNumber(string sNumber)
        {
            DataSet Ds;
            bool res;
            try
            {
                // With no matching code the method returns false and omodel keeps its earlier
                // contents.
                Ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + SqlStr(sNumber) + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count == 0)
                {
                    res = false;
                }
                else res = GetInfo(Ds);
            }
            catch (Exception ex)
            { throw ex; }
            return res;
        }

        public override bool GetInfo(DataSet DS)
        {
            try
            {
                omodel = new ClsK3_Currency_Model();
                // Convert.ToInt64 throws if HItemID is null, so a row without an ID fails the
                // load.
                omodel.HItemID = System.Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = DS.Tables[0].Rows[0]["HNumber"].ToString().Trim();
                omodel.HName = DS.Tables[0].Rows[0]["HName"].ToString().Trim();
                // The stop flag goes through ClsPub.isBool, while the text columns use
                // ToString().Trim().
                omodel.HStopflag = ClsPub.isBool(DS.Tables[0].Rows[0]["HStopflag"]);
                omodel.HRemark = DS.Tables[0].Rows[0]["HRemark"].ToString().Trim();
                omodel.HhgNumber = DS.Tables[0].Rows[0]["HhgNumber"].ToString().Trim();
                return true;
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }

    }
}
