/*
 * Keeps rows of Gy_UserCustomerRelation that pair a customer ID (HCusID) with a user ID.
 * DetailColl is the shared working list: ShowBill fills it from the rows with a given HItemID, and
 * AddNew and ModifyByID insert every entry in it inside one oCn transaction. ModifyByID first
 * deletes the existing rows for the ID through the base class. CheckBill and AbandonCheck set or
 * clear the checker fields, and CheckBill then runs a stored procedure with the same key.
 * LoadProcPrice and BatchModifyBill read and write HPrice on the same table.
 */
using SQLHelper;
using DBUtility;
using System;
using System.Data;
using Pub_Class;
using System.Windows.Forms;
using System.Collections.Generic;
using Model;
namespace DAL
{
    public class ClsGy_UserCustomerRelation_Ctl : ClsGy_Base_Ctl
    {
        private ClsCN oCn = new ClsCN();
        /// <summary>
        /// AddNew and ModifyByID never clear this list, so calling AddNew twice inserts the same
        /// pairs twice.
        /// </summary>
        public List<ClsGy_UserCustomerRelation_Model> DetailColl = new List<ClsGy_UserCustomerRelation_Model>();
        public ClsGy_UserCustomerRelation_Ctl()
        {
            MvarItemKey = "Gy_UserCustomerRelation";
            MvarReportTitle = "用户客户权限表";
        }
        public string HOldNumber;

        /// <summary>
        /// Used for every string placed inside a quoted SQL literal here. Null becomes empty, and
        /// a'b becomes a''b.
        /// </summary>
        private static string SqlText(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        /// <summary>
        /// Clears the checker to an empty string and the check date to NULL for every row with this
        /// HItemID. Errors come back as false plus the message, not as an exception.
        /// </summary>
        public bool AbandonCheck(long lngBillKey, ref string sReturn)
        {
            try
            {
                oCn.RunProc(" Update Gy_UserCustomerRelation set HChecker='',HCheckDate=null Where HItemID=" + lngBillKey.ToString());
                sReturn = "";
                return true;
            }
            catch (Exception ex)
            {
                sReturn = ex.Message;
                return false;
            }

        }

        public bool CheckBill(long lngBillKey, ref string sReturn)
        {
            try
            {
                // Sets HStopflag back to 0 and stamps the current user and the server date. The
                // update and the procedure call below run without BeginTran, so the update stays
                // applied even if the exec then throws.
                oCn.RunProc(" Update Gy_UserCustomerRelation set HStopflag=0,HChecker='" + SqlText(ClsPub.CurUserName) + "',HCheckDate='" + ClsPub.GetServerDate(-1) + "' Where HItemID=" + lngBillKey.ToString());
                oCn.RunProc(" exec h_p_Gy_UserCustomerRelationStopflag   " + lngBillKey.ToString());

                sReturn = "";
                return true;
            }
            catch (Exception ex)
            {
                sReturn = ex.Message;
                return false;
            }
        }

        public override bool AddNew()
        {
            try
            {
                //使用事务进行操作
                oCn.BeginTran();

                // Each insert supplies only HCusID and HUserID, and every other column takes its
                // table default. An empty list commits an empty transaction and still returns
                // true.
                foreach (ClsGy_UserCustomerRelation_Model omodel in DetailColl)
                {
                    // HCusID is written as a bare number. HUserID is quoted and escaped with
                    // SqlText.
                    oCn.RunProc("Insert into Gy_UserCustomerRelation "
                                + " (HCusID,HUserID) values("
                                + omodel.HCusID.ToString() + ",'"

                                + SqlText(omodel.HUserID.ToString()) + "') ");
                }

                oCn.Commit();

                return true;

            }
            catch (Exception ex)
            {
                // Rolls back every insert made in this call, then rethrows to the caller.
                oCn.RollBack();
                throw ex;
            }
        }

        public override bool ModifyByID(long sItemID)
        {
            try
            {

                // Returning before the transaction means an empty list never deletes the existing
                // rows, so the ID is not left with no rows.
                if (DetailColl.Count == 0) return false;

                oCn.BeginTran();


                // Old rows for the ID are removed before the inserts, so the saved set replaces
                // the previous one rather than merging with it.
                base.DeleteByID(sItemID);

                foreach (ClsGy_UserCustomerRelation_Model omodel in DetailColl)
                {
                    oCn.RunProc("Insert into Gy_UserCustomerRelation "
                                + " (HCusID,HUserID) values("
                                + omodel.HCusID.ToString() + ",'"
                                + SqlText(omodel.HUserID.ToString()) + "') ");
                }

                oCn.Commit();
                return true;
            }
            catch (Exception ex)
            {
                oCn.RollBack();
                throw ex;
            }
        }

        public bool ShowBill(long lngBillKey, ref string sReturn)
        {
            DataSet Ds = new DataSet();
            try
            {
                Ds = oCn.RunProcReturn("Select * from Gy_UserCustomerRelation Where HitemID=" + lngBillKey.ToString(), "Gy_UserCustomerRelation");

                // Cleared only after the query succeeds, so a failed query leaves the previous
                // contents in place.
                DetailColl.Clear();
                for (int i = 0; i < Ds.Tables[0].Rows.Count; i++)
                {
                    ClsGy_UserCustomerRelation_Model omodel = new ClsGy_UserCustomerRelation_Model();
                    omodel.HCusID = ClsPub.isLong(Ds.Tables[0].Rows[i]["HCusID"]);
                    omodel.HUserID = ClsPub.isStrNull(Ds.Tables[0].Rows[i]["HUserID"]);
                    DetailColl.Add(omodel);

                }
                sReturn = "显示单据成功！";
                return true;
            }
            catch (Exception ex)
            {
                sReturn = ex.Message;
                return false;
            }

        }

        public bool BatchModifyBill(long lngBillKey, double sPrice, ref string sReturn)
        {
            try
            {
                oCn.BeginTran();
                // Sets one price on every row with this HItemID. On failure the transaction is
                // rolled back and the message goes to sReturn.
                oCn.RunProc(" Update Gy_UserCustomerRelation set HPrice=" + sPrice.ToString() + "  Where HItemID=" + lngBillKey.ToString());
                sReturn = "修改单据成功！";
                oCn.Commit();
                return true;
            }
            catch (Exception ex)
            {
                sReturn = ex.Message;
                oCn.RollBack();
                return false;
            }
        }

        public double LoadProcPrice(long sMaterID, long sProcID)
        {
            double sPrice = 0;
            try
            {
                DataSet Ds = new DataSet();
                // Keeps rows that are not stopped, are checked (HChecker non-empty), and have
                // HEndDate on or after today. Today is formatted with style 120 and cut to
                // yyyy-mm-dd. Rows must also match both the material and the process.
                Ds = oCn.RunProcReturn("Select * from Gy_UserCustomerRelation Where HStopflag=0 and HEndDate>=convert(varchar(10),Getdate(),120)  and HChecker<>''  and HMaterID=" + sMaterID.ToString() + " and HProcID=" + sProcID.ToString(), "Gy_UserCustomerRelation");
                if (Ds == null) { return 0; ; }
                // Each row overwrites sPrice, so the last row in result order wins. No rows gives
                // 0, and any exception also returns 0, so 0 does not tell the two cases apart.
                for (int i = 0; i < Ds.Tables[0].Rows.Count; i++)
                {
                    sPrice = ClsPub.isDoule(Ds.Tables[0].Rows[i]["HPrice"]);
                }
                return sPrice;
            }
            catch (Exception ex)
            { return 0; }

        }



    }
}
