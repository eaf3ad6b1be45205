/*
 * Stores process price rows in Gy_ProcPrice and treats the rows that share one HItemID as a bill
 * held in DetailColl. ShowBill fills DetailColl from the database. AddNew inserts each entry, and
 * ModifyByID deletes the bill's rows and re-inserts DetailColl; both run in one transaction on
 * oCn. CheckBill and AbandonCheck set and clear the checker fields, and LoadProcPrice finds only
 * checked, active rows not past HEndDate, so approval state decides which price a lookup returns.
 * BatchModifyBill overwrites the price on every row of one bill.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DBUtility;
using Model;
using SQLHelper;
namespace DAL
{
    public  class ClsGy_ProcPrice_Ctl:ClsGy_Base_Ctl 
    {
        private ClsCN oCn = new  ClsCN();
        /// <summary>
        /// The rows of the bill being edited. AddNew and ModifyByID write every entry, and ShowBill
        /// clears and refills it. With an empty list, AddNew commits nothing and still returns
        /// true.
        /// </summary>
        public List<ClsGy_ProcPrice_Model> DetailColl = new List<ClsGy_ProcPrice_Model>();
        public string  HOldNumber ; 
        public ClsGy_ProcPrice_Ctl()
        {
            MvarItemKey ="Gy_ProcPrice";
            MvarReportTitle ="工序工价资料";
        }
        /// <summary>
        /// Clears the checker and check date for the bill. Once HChecker is empty, LoadProcPrice no
        /// longer returns these rows. Errors come back as false with the message in sReturn, not as
        /// exceptions.
        /// </summary>
        public  bool AbandonCheck(long lngBillKey,ref string sReturn)
        {

            try
            {
                oCn.RunProc(" Update Gy_ProcPrice set HChecker='',HCheckDate=null Where HItemID=" + lngBillKey.ToString());
                sReturn = "";
                return true;
            }

            catch (Exception e)
            {
                sReturn = e.Message;
                return false;
            }

        }

        public  bool CheckBill(long lngBillKey, ref string sReturn)
        {
            try
            {
                // Approves and reactivates the bill (HStopflag=0) under the current user name,
                // stamped with the date from ClsPub.GetServerDate(-1). The name has its quotes
                // doubled like other text values.
                oCn.RunProc(" Update Gy_ProcPrice set HStopflag=0,HChecker='" + (Pub_Class.ClsPub.CurUserName ?? "").Replace("'", "''") + "',HCheckDate='" + Pub_Class.ClsPub.GetServerDate(-1) + "' Where HItemID=" + lngBillKey.ToString());

                // Called with the bill ID after the update. No BeginTran is issued in this method,
                // so it does not group the two statements.
                oCn.RunProc(" exec h_p_Gy_ProcPriceStopflag   " + lngBillKey.ToString());
                sReturn = "";
                return true;
            }

            catch (Exception e)
            {
                sReturn = e.Message;
                return false;
            }
        }
        public override bool AddNew()
        {
            try
            {
                oCn.BeginTran();
                foreach (ClsGy_ProcPrice_Model oModel in DetailColl)
                {
                    // Dates are written with ToShortDateString and numbers with their default
                    // ToString, so the SQL text follows the current culture's formats. The column
                    // list has no HItemID, so that column takes whatever value the table supplies.
                    oCn.RunProc("Insert into Gy_ProcPrice " + " (HMaterID,HProcID,HSourceID,HBeginDate,HEndDate,HCostFlag,HFlowFlag,HPayFlag,HDeptID,HPrice,HStopflag,HRemark,HMaker,HMakeDate,HFixPrice,HBadPrice,HWasterPrice) "
                                                            + " values("
                                                            +oModel.HMaterID +","
                                                            +oModel.HProcID +","
                                                            +oModel.HSourceID +",'"
                                                            +oModel.HBeginDate.ToShortDateString()   +"','"
                                                            +oModel.HEndDate.ToShortDateString()  +"',"
                                                            + Convert.ToString(oModel.HCostFlag ? 1 : 0) + ","
                                                            + Convert.ToString(oModel.HFlowFlag? 1 : 0)  +","
                                                            +Convert.ToString(oModel.HPayFlag ? 1 : 0)  +","
                                                            +oModel.HDeptID  +","
                                                            +oModel.HPrice  +","
                                                            +Convert.ToString(oModel.HStopflag ? 1 : 0) + ",'"
                                                            + (oModel.HRemark ?? "").Replace("'", "''") +"','"
                                                            +(oModel.HMaker ?? "").Replace("'", "''") +"','"
                                                            +(oModel.HMakeDate ?? "").Replace("'", "''")   +"',"
                                                            +oModel.HFixPrice +","
                                                            +oModel.HBadPrice +","
                                                            +oModel.HWasterPrice +") ");
                }
                    oCn.Commit();
                    return true;
            }
            catch (Exception e)
            {
                // Undoes every insert already run and rethrows, so the caller sees the exception
                // rather than false.
                oCn.RollBack();
                throw e;
            }
        }
        public override bool ModifyByID(long sItemID)
        {
            try
            {
                oCn.BeginTran();
               // Runs before the inserts. The base delete joins this connection's transaction, so
               // if an insert fails the rollback undoes the delete as well.
               base.DeleteByID(sItemID);
                foreach (ClsGy_ProcPrice_Model oModel in DetailColl)
                {
                    // Uses the same column list and formatting as AddNew, so a change to one
                    // insert needs the same change in the other.
                    oCn.RunProc("Insert into Gy_ProcPrice " + " (HMaterID,HProcID,HSourceID,HBeginDate,HEndDate,HCostFlag,HFlowFlag,HPayFlag,HDeptID,HPrice,HStopflag,HRemark,HMaker,HMakeDate,HFixPrice,HBadPrice,HWasterPrice) "
                                                            + " values("
                                                            +oModel.HMaterID +","
                                                            +oModel.HProcID +","
                                                            +oModel.HSourceID +",'"
                                                            +oModel.HBeginDate.ToShortDateString()   +"','"
                                                            +oModel.HEndDate.ToShortDateString()  +"',"
                                                            + Convert.ToString(oModel.HCostFlag ? 1 : 0) + ","
                                                            + Convert.ToString(oModel.HFlowFlag? 1 : 0)  +","
                                                            +Convert.ToString(oModel.HPayFlag ? 1 : 0)  +","
                                                            +oModel.HDeptID  +","
                                                            +oModel.HPrice  +","
                                                            +Convert.ToString(oModel.HStopflag ? 1 : 0) + ",'"
                                                            + (oModel.HRemark ?? "").Replace("'", "''") +"','"
                                                            +(oModel.HMaker ?? "").Replace("'", "''") +"','"
                                                            +(oModel.HMakeDate ?? "").Replace("'", "''")   +"',"
                                                            +oModel.HFixPrice +","
                                                            +oModel.HBadPrice +","
                                                            +oModel.HWasterPrice +") ");
                }
                    oCn.Commit();
                    return true;
            }
            catch (Exception e)
            {
                // The rollback covers the delete too, so the bill's old rows stay as they were.
                oCn.RollBack();
                throw e;
            }
        }
        public  bool ShowBill(long lngBillKey, ref string sReturn)
        {
            try
            {
                DataSet oDS = new  DataSet();
                // Fetches every row of the bill, with no filter on stop flag or check state.
                oDS = oCn.RunProcReturn("Select * from Gy_ProcPrice Where HitemID=" + lngBillKey.ToString(), "Gy_ProcPrice");
                // Cleared before filling, so any unsaved entries in DetailColl are lost on each
                // call.
                DetailColl.Clear();
                for (int n = 0; n < oDS.Tables[0].Rows.Count; n++)
                {
                    ClsGy_ProcPrice_Model omodel = new  ClsGy_ProcPrice_Model();
                    omodel.HMaterID = Pub_Class.ClsPub.isLong(oDS.Tables[0].Rows[n]["HMaterID"]);
                    omodel.HProcID = Pub_Class.ClsPub.isLong(oDS.Tables[0].Rows[n]["HProcID"]);
                    omodel.HSourceID = Pub_Class.ClsPub.isLong(oDS.Tables[0].Rows[n]["HSourceID"]);
                    omodel.HDeptID = Pub_Class.ClsPub.isLong(oDS.Tables[0].Rows[n]["HDeptID"]);
                    // This is a direct cast, so a null flag column throws. The catch then returns
                    // false, leaving DetailColl with only the rows read before the failure.
                    omodel.HCostFlag = (bool) oDS.Tables[0].Rows[n]["HCostFlag"];
                    omodel.HFlowFlag = (bool)oDS.Tables[0].Rows[n]["HFlowFlag"];
                    omodel.HPayFlag = (bool)oDS.Tables[0].Rows[n]["HPayFlag"];
                    omodel.HBeginDate = Pub_Class.ClsPub.isDate(oDS.Tables[0].Rows[n]["HBeginDate"]);
                    omodel.HEndDate = Pub_Class.ClsPub.isDate(oDS.Tables[0].Rows[n]["HEndDate"]);
                    omodel.HRemark = Pub_Class.ClsPub.isStrNull(oDS.Tables[0].Rows[n]["HRemark"]);
                    omodel.HPrice = Pub_Class.ClsPub.isDoule(oDS.Tables[0].Rows[n]["HPrice"]);
                    omodel.HMaker = Pub_Class.ClsPub.isStrNull(oDS.Tables[0].Rows[n]["HMaker"]);
                    omodel.HMakeDate = Pub_Class.ClsPub.isStrNull(oDS.Tables[0].Rows[n]["HMakeDate"]);
                    omodel.HChecker = Pub_Class.ClsPub.isStrNull(oDS.Tables[0].Rows[n]["HChecker"]);
                    omodel.HCheckDate = Pub_Class.ClsPub.isStrNull(oDS.Tables[0].Rows[n]["HCheckDate"]);
                    omodel.HSourceID = Pub_Class.ClsPub.isLong(oDS.Tables[0].Rows[n]["HSourceID"]);
                    omodel.HFixPrice = Pub_Class.ClsPub.isSingle(oDS.Tables[0].Rows[n]["HFixPrice"]);
                    omodel.HBadPrice = Pub_Class.ClsPub.isSingle(oDS.Tables[0].Rows[n]["HBadPrice"]);
                    omodel.HWasterPrice = Pub_Class.ClsPub.isSingle(oDS.Tables[0].Rows[n]["HWasterPrice"]);
                    DetailColl.Add(omodel);
                }
                sReturn = "显示单据成功！";
                return true;

            }
            catch (Exception e)
            {
                sReturn = e.Message;
                return false;
            }
        }
        /// <summary>
        /// Returns false with the error text in sReturn instead of throwing, unlike AddNew and
        /// ModifyByID.
        /// </summary>
        public bool BatchModifyBill(long lngBillKey,double sPrice, ref string sReturn)
        {
            try
            {
                oCn.BeginTran  ();
                // Sets HPrice on every row with this HItemID. sReturn is set before Commit, and a
                // failed commit overwrites it with the exception message.
                oCn.RunProc(" Update Gy_ProcPrice set HPrice=" +sPrice.ToString ()+ "  Where HItemID=" + lngBillKey.ToString());
                sReturn = "修改单据成功！";
                oCn.Commit ();
                return true;
            }
            catch (Exception e)
            {
                sReturn = e.Message;
                oCn.RollBack();
                return false;
            }
        }
        /// <summary>
        /// Looks up a price for a material, process and source; b picks which price column is
        /// returned.
        /// </summary>
        public double LoadProcPrice(long sMaterID, long sProcID, long sSourceID,bool b)
        {  
            double returnValue =0;
            try
            {
                DataSet Ds = new DataSet();
                // Matches only active (HStopflag=0), checked (non-empty HChecker) rows whose
                // HEndDate is today or later. Style 120 reduces GETDATE to yyyy-mm-dd, so a row
                // ending today still matches.
                Ds = oCn.RunProcReturn("Select top 1 * from Gy_ProcPrice Where HStopflag=0 and HEndDate>=convert(varchar(10),Getdate(),120)  and HChecker<>''  and HMaterID=" + sMaterID.ToString()
                                      + " and HProcID=" + sProcID.ToString() + " and HSourceID=" + sSourceID.ToString(), "Gy_ProcPrice");
           if  (Ds ==null )
           {
               return 0;
           }
                                      // b set to true returns HPrice; false returns HFixPrice.
                                      if (b)
                                      {
                                          returnValue = Pub_Class.ClsPub.isDoule(Ds.Tables[0].Rows[0]["HPrice"]) ;
                                      }
                                      else
                                      {
                                            returnValue = Pub_Class.ClsPub.isDoule(Ds.Tables[0].Rows[0]["HFixPrice"])  ;
                                      }
                                      return returnValue;

            }
            catch (Exception)
            {
             // Also reached when no row matches, because Rows[0] throws on an empty table. A
             // result of 0 therefore means either not found or failure.
             return 0;
            }
        }
    }
}
