/*
 * Reads one row of the Gy_MouldStock table into the public omodel field, found either by internal
 * ID or by number. GetInfoByID and GetInfoByNumber each run a SELECT * on the table named by
 * MvarItemKey through oCn. Each returns false when nothing matches, and otherwise passes the
 * DataSet to GetInfo, which rebuilds omodel from the first row. After a false return, omodel still
 * holds whatever the last successful lookup left in it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DBUtility;
using Pub_Class;
using SQLHelper;
using Model;
namespace DAL
{
    public class ClsGy_MouldStock_View : ClsGy_Base_View
    {
        /// <summary>
        /// GetInfo assigns a new instance on every successful load, so a reference taken earlier
        /// keeps the earlier values.
        /// </summary>
        public ClsGy_MouldStock_Model omodel = new ClsGy_MouldStock_Model();
        private ClsCN oCn = new ClsCN();

        public ClsGy_MouldStock_View()
        {
            MvarReportTitle = "仓库设置";
            MvarItemKey = "Gy_MouldStock";
            // The list query leaves out rows with a nonzero HStopflag and gives the code and name
            // columns display captions. HItemID stays as the first, unaliased column.
            SQLName = "Select HItemID,HNumber 模具仓位代码,HName 模具仓位名称 from Gy_MouldStock where HStopflag=0 Order by HItemID ";
        }

        public void Dispose()
        {
            // Only suppresses finalization. Nothing is called on oCn here.
            System.GC.SuppressFinalize(this);
        }

        public override bool GetInfoByID(long sItemID)
        {
            DataSet Ds;
            try
            {
                // The table name comes from MvarItemKey. Status text from the call goes into the
                // shared ClsPub.sExeReturnInfo rather than a local variable.
                Ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref  ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count == 0) return false;
                return GetInfo(Ds);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public override bool GetInfoByNumber(string sNumber)
        {
            DataSet Ds;
            try
            {
                // A null number is searched as an empty string, and each single quote is doubled,
                // so A'1 becomes A''1 inside the literal.
                Ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber == null ? "" : sNumber.Replace("'", "''")) + "'", MvarItemKey, ref  ClsPub.sExeReturnInfo);
                // If several rows share the number, GetInfo uses only the first one returned.
                if (Ds.Tables[0].Rows.Count == 0) return false;
                return GetInfo(Ds);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public override bool GetInfo(DataSet Ds)
        {
            try
            {
                omodel = new ClsGy_MouldStock_Model();
                // Reads row 0 only, so the table must have at least one row. Each named column
                // must be present in the result, or DataRow indexing throws and the exception is
                // rethrown.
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
                omodel.HAddress = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HAddress"]);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


    }
}
