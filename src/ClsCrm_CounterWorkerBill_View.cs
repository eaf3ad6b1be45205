/*
 * Loads competitor records from Crm_CounterWorkerBillMain for a base view. The constructor sets
 * the table key, the title and the listing query. GetInfoByID fetches one row by HInterID, and
 * GetInfo copies that row into omodel, which callers read afterwards.
 */
using System;
using System.Data;
 using SQLHelper;
using Model;
using Pub_Class;

namespace DAL
{
    public class ClsCrm_CounterWorkerBill_View:DBUtility.ClsGy_Base_View
    {
        #region 字段构造
        public Model.ClsCrm_CounterWorkerBillMain omodel = new Model.ClsCrm_CounterWorkerBillMain();
        private ClsCN oCn = new ClsCN();
        public ClsCrm_CounterWorkerBill_View()
        {
            MvarReportTitle = "竞争对手设置";
            MvarItemKey = "Crm_CounterWorkerBillMain";
      
            // The listing shows HInterID, then the bill number and the name under display
            // headings, in HInterID order.
            SQLName = "Select HInterID,HBillNo 竞争对手代码,HComName 竞争对手 from Crm_CounterWorkerBillMain Order by HInterID ";
        }
        #endregion

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        public override Boolean GetInfoByID(Int64 sItemID)
        {
            DataSet ds;
            Boolean bReturn = false;

            try
            {
                // The ID is written inside quotes, so an ID of 15 gives "Where HInterID='15'".
                // When no row comes back, the method returns false and leaves omodel as it was.
                ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HInterID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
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
                // Each call makes a new model, and only HInterID and HComName are copied from the
                // first row.
                omodel = new Model.ClsCrm_CounterWorkerBillMain();

                omodel.HInterID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HInterID"]);
                omodel.HComName = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HComName"]);
      
                return true;
            }
            catch (Exception exc)
            {
                throw exc;
            }

        }
            
    }
}
