/*
 * Loads one outsourced-process record from Gy_ProcComm into the public omodel field. GetInfoByID
 * and GetInfoByNumber query the table and, when rows come back, pass the DataSet to GetInfo, which
 * builds a new model from the first row using ClsPub conversion helpers. SQLName is the list query
 * for active rows.
 */
using System;
using System.Data;
using DBUtility;
using SQLHelper;
using Pub_Class;
using Model;

namespace DAL
{
    public class ClsGy_ProcComm_View : ClsGy_Base_View 
    {
        public ClsGy_ProcComm_Model omodel = new ClsGy_ProcComm_Model();
        private ClsCN oCn = new ClsCN();

        public ClsGy_ProcComm_View()
        {
            MvarReportTitle = "委外工序设置";
            MvarItemKey = "Gy_ProcComm";
            // Shows only rows with HStopflag=0, ordered by ID, with display headings for code and
            // name.
            SQLName = "Select HItemID,HNumber 委外工序代码,HName 委外工序 from Gy_ProcComm where HStopflag=0 Order by HItemID ";
        }

        private static string SqlStr(string s)
        {
            return s == null ? "" : s.Replace("'", "''");
        }

        /// <summary>
        /// Only suppresses finalization; oCn is left as is.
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
                // The ID is placed in quotes, so the comparison depends on the database converting
                // the literal.
                Ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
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
                // Matches on the exact code; when several rows share it, only the first one
                // returned reaches GetInfo.
                Ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + SqlStr(sNumber) + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count == 0)
                {
                    res = false;
                }
                else res = GetInfo(Ds);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return res;
        }

        public override bool GetInfo(DataSet Ds)
        {
            try
            {
                // Each load starts from a new model, so fields from a previous record never leak
                // through.
                omodel = new ClsGy_ProcComm_Model();               
                // Unlike the other views, every column here is read through ClsPub helpers rather
                // than direct Convert calls and casts.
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
                // HSNo is read as a long into the model.
                omodel.HSNo = ClsPub.isLong(Ds.Tables[0].Rows[0]["HSNo"]);
                return true;

            }
            catch (Exception ex)
            {
                throw ex;

            }
        }
    }
}
