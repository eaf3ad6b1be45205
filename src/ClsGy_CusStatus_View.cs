/*
 * Looks up customer status items in Gy_CusStatus. The constructor sets the table key and a listing
 * query restricted to items that are not stopped. GetInfoByID and GetInfoByNumber fetch matching
 * rows and return false without touching omodel when none exist. Otherwise they call GetInfo,
 * which replaces omodel with a model built from the first row.
 */
using System;
using System.Data;
using Model;
using SQLHelper;
using Pub_Class;
 

namespace DAL
{
    public class ClsGy_CusStatus_View:DBUtility.ClsGy_Base_View
    {
        #region 字段构造
        public Model.ClsGy_CusStatus_Model omodel = new Model.ClsGy_CusStatus_Model();
        private ClsCN oCn = new ClsCN();
        public ClsGy_CusStatus_View()
        {
            MvarReportTitle = "客户状态设置";
            MvarItemKey = "Gy_CusStatus";
            // HStopflag=0 hides stopped statuses from the list only. The lookups below ignore the
            // flag, so a stopped status still loads by ID or number.
            SQLName = "Select HItemID,HNumber 客户状态代码,HName 客户状态 from Gy_CusStatus where HStopflag=0 Order by HItemID ";
        }
        #endregion

        public void Dispose()
        {
            // This suppresses finalization and frees nothing else.
            GC.SuppressFinalize(this);
        }

        public override Boolean GetInfoByID(Int64 sItemID)
        {
            DataSet ds;
            Boolean bReturn = false;

            try
            {
                // The ID is quoted in the text, so 8 yields "Where HItemID='8'".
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
                // Null becomes an empty string, and single quotes are doubled, so A'B is sent as
                // 'A''B' inside the literal.
                ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber ?? "").Replace("'", "''") + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (ds.Tables[0].Rows.Count == 0)
                {
                    //不存在
                    return bReturn = false;
                }
                // If several rows share the number, GetInfo reads only the first one returned.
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
                // omodel is replaced before the reads, so an exception partway leaves a partly
                // filled new model instead of the old one.
                omodel = new Model.ClsGy_CusStatus_Model();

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
