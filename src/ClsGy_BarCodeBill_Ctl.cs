/*
 * Works on the Gy_BarCodeBill table through the ClsCN connection held in oCn. It checks whether
 * another active row already carries a given number, and it raises the stored print count for a
 * barcode. Every SQL statement is built as text, with string values passed through SqlStr first.
 * Errors are rethrown after any open transaction is rolled back.
 */
using System;
using System.Data;
using SQLHelper;
using Pub_Class;

namespace DAL
{
    public class ClsGy_BarCodeBill_Ctl : DBUtility.ClsGy_Base_Ctl
    {
        SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        public string HOldNumber;
        
        public Model.ClsGy_BarCodeBill_WMS_Model oModel = new Model.ClsGy_BarCodeBill_WMS_Model();

        

        public ClsGy_BarCodeBill_Ctl()
        {
            // MvarItemKey doubles as the table name that HavParentCode splices into its query, so
            // it must match the database table.
            MvarItemKey = "Gy_BarCodeBill";
            MvarReportTitle = "条码档案设置";
            this.oModel = new Model.ClsGy_BarCodeBill_WMS_Model();
        }

        /// <summary>
        /// Doubles each single quote so the value fits inside a quoted SQL literal, e.g. a'b
        /// becomes a''b. Null comes back as null, which string concatenation then turns into an
        /// empty literal ''.
        /// </summary>
        private static string SqlStr(string sValue)
        {
            return sValue == null ? sValue : sValue.Replace("'", "''");
        }


        public override bool AddNew()
        {
            try
            {

                oCn.BeginTran();


                oCn.Commit();

                return true;

            }
            catch (Exception ex)
            {

                oCn.RollBack();

                throw ex;
            }
        }


        public override bool ModifyByID(long sItemID)
        {
            try
            {

                oCn.BeginTran();


            oCn.Commit();



            return true;
            }
            catch (Exception ex)
            {

                oCn.RollBack();

                throw ex;
            }
        }


        /// <summary>
        /// 判断上级代码是否存在
        /// </summary>
        public override bool HavParentCode(string sCode,long sItemID)
        {
            try
            {

                // Only active rows (HStopflag=0) count, and the row with ID sItemID is excluded so
                // that a record does not match its own number.
                System.Data.DataSet oDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HNumber='" + SqlStr(sCode) + "' and HItemID<>" + sItemID.ToString(), MvarItemKey, ref ClsPub.sExeReturnInfo);


                if (oDs.Tables[0].Rows.Count == 0)
                    return false;

                // Side effect: the first match's ID overwrites oModel.HItemID.
                oModel.HItemID = Convert.ToInt64(oDs.Tables[0].Rows[0]["HItemID"]);

                return true;

            }
            catch (Exception ex)
            {
                throw ex;

            }
        }


        public bool Set_PrintQty(string sBarCode)
        {
            try
            {
                oCn.BeginTran();

                // isnull makes a never-printed barcode go from null to 1, and a count of 3 becomes
                // 4. Every row with this barcode is bumped, and if none match the method still
                // returns true.
                oCn.RunProc("update Gy_BarCodeBill set HPrintQty=isnull(HPrintQty,0)+1 where HBarCode='" + SqlStr(sBarCode) + "'", ref ClsPub.sExeReturnInfo);

                oCn.Commit();

                return true;
            }
            catch (Exception ex)
            {
                oCn.RollBack();

                throw ex;
            }
        }

      
    }
}
