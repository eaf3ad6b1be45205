/*
 * Loads one Gy_PaperSort record into omodel by ID or by number, and holds in SQLName the list
 * query of active rows. Each lookup runs a query and returns false when nothing comes back,
 * leaving omodel unchanged. Otherwise it hands the DataSet to GetInfo, which builds a new model
 * from the first row.
 */
using System;
using System.Data;
using SQLHelper;
using Pub_Class;
using DBUtility;
using Model;

namespace DAL
{
    public class ClsGy_PaperSort_View : ClsGy_Base_View
    {
        public ClsGy_PaperSort_Model omodel = new ClsGy_PaperSort_Model();
        ClsCN oCn = new ClsCN();

        public ClsGy_PaperSort_View()
        {
            MvarReportTitle = "证件类别设置";
            MvarItemKey = "Gy_PaperSort";
            // List query: only rows with HStopflag=0, ordered by HItemID, with the code and name
            // columns given display aliases.
            SQLName = "Select HItemID,HNumber 证件类别代码,HName 证件类别 " +
                "from Gy_PaperSort where HStopflag=0 Order by HItemID ";
        }

        private static string SqlText(string sValue)
        {
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        public void Dispose()
        {
            // Only tells the garbage collector to skip finalization and releases nothing itself.
            GC.SuppressFinalize(this);
        }

        public override bool GetInfoByID(long sItemID)
        {
            DataSet DS;
            try
            {
                // The ID is compared as a quoted literal, which SQL Server converts to the
                // column's type before matching.
                DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID.ToString() + "'"
                    , MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (DS.Tables[0].Rows.Count == 0)
                    return false;
                return GetInfo(DS);
            }
            catch (Exception e)
            {
                throw (e);
            }
        }

        public override bool GetInfoByNumber(string sNumber)
        {
            DataSet DS;
            try
            {
                // Unlike SQLName, this does not filter on HStopflag, so a stopped record is still
                // found. If several rows share the number, GetInfo uses the first.
                DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + SqlText(sNumber) + "'"
                    , MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (DS.Tables[0].Rows.Count == 0)
                    return false;
                return GetInfo(DS);
            }
            catch (Exception e)
            {
                throw (e);
            }
        }

        public override bool GetInfo(DataSet Ds)
        {
            try
            {
                // A new model is built first, so values from an earlier load never mix with this
                // row's values.
                omodel = new ClsGy_PaperSort_Model();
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
                return true;
            }
            catch (Exception e)
            {
                throw (e);
            }
        }
    }
}
