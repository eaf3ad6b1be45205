/*
 * Looks up customer importance items in Gy_CusImport. The constructor sets the table key and a
 * listing query that hides stopped items. GetInfoByID and GetInfoByNumber each run a single-table
 * query. When a row exists, they pass the DataSet to GetInfo, which rebuilds omodel from its first
 * row. When nothing matches, both lookups return false and leave omodel unchanged.
 */
using System;
using System.Data;
using Model;
using SQLHelper;
using Pub_Class;

namespace DAL
{
    public class ClsGy_CusImport_View:DBUtility.ClsGy_Base_View
    {
        #region 字段构造
        public Model.ClsGy_CusImport_Model omodel = new Model.ClsGy_CusImport_Model();
        private ClsCN oCn = new ClsCN();
        public ClsGy_CusImport_View()
        {
            MvarReportTitle = "客户重要性设置";
            MvarItemKey = "Gy_CusImport";
            // Only rows with HStopflag=0 are listed. The ID and number lookups do not filter on
            // that flag, so a stopped item can still be loaded.
            SQLName = "Select HItemID,HNumber 客户重要性代码,HName 客户重要性 from Gy_CusImport where HStopflag=0 Order by HItemID ";
        }
        #endregion

        public void Dispose()
        {
            // This only suppresses finalization; no resource is released here.
            GC.SuppressFinalize(this);
        }

        public override Boolean GetInfoByID(Int64 sItemID)
        {
            DataSet ds;
            Boolean bReturn = false;

            try
            {
                // The ID goes inside quotes, so 8 gives "Where HItemID='8'".
                ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (ds.Tables[0].Rows.Count == 0)
                {
                    //不存在
                    return bReturn = false;
                }
                bReturn = GetInfo(ds);
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return bReturn;

        }

        public override Boolean GetInfoByNumber(String sNumber)
        {
            DataSet ds;
            Boolean bReturn = false;

            try
            {
                // A null number is treated as empty, and each single quote is doubled so that it
                // stays inside the literal: A'B becomes 'A''B'.
                ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber ?? "").Replace("'", "''") + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (ds.Tables[0].Rows.Count == 0)
                {
                    //不存在
                    return bReturn = false;
                }
                bReturn = GetInfo(ds);
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return bReturn;

        }

        public override Boolean GetInfo(DataSet Ds)
        {
            try
            {
                // A fresh model is built on each call. If a column read throws partway, omodel
                // holds the new, partly filled object rather than the previous item.
                omodel = new Model.ClsGy_CusImport_Model();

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
            catch (Exception exc)
            {
                throw exc;
            }

        }
        
    }
}
