/*
 * Loads and approves a bill stored as one header row in Sc_MateWasterRequestBillMain and detail
 * rows in Sc_MateWasterRequestBillSub, both keyed by HInterID. ShowBill copies the header into the
 * public omodel and rebuilds DetailColl from the detail rows. CheckBill stamps the approver on the
 * header. Then, in the same transaction, it allocates a new ID and bill number under type code
 * "1207" and passes them with the source key to h_p_Kf_MoveStockBill_Add. oCn and the table-name
 * fields used in the SQL are inherited from ClsXt_BaseBill.
 */
using System;
using System.Data;
using System.Collections.Generic;
using SQLHelper;
using Pub_Class;
using System.Windows.Forms;
using DBUtility;
using Model;

namespace DAL
{
    public class ClsSc_MateWasterRequestBill : ClsXt_BaseBill
    {
        public ClsSc_MateWasterRequestBillMain omodel = new ClsSc_MateWasterRequestBillMain();
        public List<ClsSc_MateWasterRequestBillSub> DetailColl = new List<ClsSc_MateWasterRequestBillSub>();
        public ClsSc_MateWasterRequestBill()
        {
            // Only one detail table is named, and the other three detail keys are left empty.
            MvarItemKeySub = "Sc_MateWasterRequestBillSub";
            MvarItemKeySub2 = "";
            MvarItemKeySub3 = "";
            MvarItemKeySub4 = "";
            MvarItemKey = "Sc_MateWasterRequestBillMain";
            MvarReportTitle = "报废申请单";
            BillType = "3735";
            HBillSubType = "3735";
        }
        /// <summary>
        /// The finalizer only drops the reference to the detail list.
        /// </summary>
        ~ClsSc_MateWasterRequestBill()
        {
            DetailColl = null;
        }

        /// <summary>
        /// Applied to each string placed in a quoted SQL literal. Null becomes empty, and p'q
        /// becomes p''q.
        /// </summary>
        private static string SqlText(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }
        
        public override bool ShowBill(long lngBillKey,ref string sReturn)
        {
            DataSet Ds = new DataSet();
            try
            {
                Ds = oCn.RunProcReturn("Select * from Sc_MateWasterRequestBillMain Where HInterID=" + lngBillKey.ToString(), "Sc_MateWasterRequestBillMain");
                // When the header is missing, the method returns before touching omodel or
                // DetailColl, so both still hold the previously shown bill.
                if (Ds.Tables[0].Rows.Count == 0)
                {
                    sReturn = "单据未找到！";
                    return false;
                }
                // omodel is reused, not recreated, so any model field not assigned below keeps its
                // value from an earlier bill.
                omodel.HInterID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HInterID"]);
                // Plain ToString() on DBNull yields an empty string, so a NULL bill number becomes
                // "". A column absent from the result throws instead.
                omodel.HBillNo = Ds.Tables[0].Rows[0]["HBillNo"].ToString().Trim();
                omodel.HDate = ClsPub.isDate(Ds.Tables[0].Rows[0]["HDate"]);
                omodel.HYear = ClsPub.isLong(Ds.Tables[0].Rows[0]["HYear"]);
                omodel.HPeriod = ClsPub.isLong(Ds.Tables[0].Rows[0]["HPeriod"]);
                omodel.HCheckItemNowID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HCheckItemNowID"]);
                omodel.HCheckItemNextID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HCheckItemNextID"]);
                omodel.HCheckFlowID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HCheckFlowID"]);
                omodel.HRemark = Ds.Tables[0].Rows[0]["HRemark"].ToString().Trim();
                omodel.HBillStatus = ClsPub.isInt(Ds.Tables[0].Rows[0]["HBillStatus"]);
                omodel.HBillType = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HBillType"]);
                omodel.HBillSubType = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HBillSubType"]);
                omodel.HMaker = Ds.Tables[0].Rows[0]["HMaker"].ToString().Trim();
                // Audit dates are kept as trimmed text, while HDate is converted with isDate.
                omodel.HMakeDate = Ds.Tables[0].Rows[0]["HMakeDate"].ToString().Trim();
                omodel.HUpDateDate = Ds.Tables[0].Rows[0]["HUpDateDate"].ToString().Trim();
                omodel.HUpDater = Ds.Tables[0].Rows[0]["HUpDater"].ToString().Trim();
                omodel.HBackDate = Ds.Tables[0].Rows[0]["HBackDate"].ToString().Trim();
                omodel.HBacker = Ds.Tables[0].Rows[0]["HBacker"].ToString().Trim();
                omodel.HCheckDate = Ds.Tables[0].Rows[0]["HCheckDate"].ToString().Trim();
                omodel.HChecker = Ds.Tables[0].Rows[0]["HChecker"].ToString().Trim();
                omodel.HCloseDate = Ds.Tables[0].Rows[0]["HCloseDate"].ToString().Trim();
                omodel.HCloseMan = Ds.Tables[0].Rows[0]["HCloseMan"].ToString().Trim();
                omodel.HDeleteDate = Ds.Tables[0].Rows[0]["HDeleteDate"].ToString().Trim();
                omodel.HDeleteMan = Ds.Tables[0].Rows[0]["HDeleteMan"].ToString().Trim();
                omodel.HDeptID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HDeptID"]);
                omodel.HDeptNumber = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HDeptNumber"]);
                omodel.HEmpID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HEmpID"]);
                omodel.HEmpNumber = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HEmpNumber"]);
                omodel.HGroupID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HGroupID"]);
                omodel.HWHID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HWHID"]);
                omodel.HSCWHID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HSCWHID"]);
                omodel.HInnerBillNo = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HInnerBillNo"]);
                omodel.HExplanation = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HExplanation"]);
                omodel.HStockType = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HStockType"]);
                // Ds is reused for the detail query because the header values are already copied
                // into omodel.
                Ds = oCn.RunProcReturn("Select * from Sc_MateWasterRequestBillSub Where HInterID=" + lngBillKey.ToString(), "Sc_MateWasterRequestBillSub");
                // DetailColl is rebuilt only after the header was found and the detail query
                // returned. A header with no detail rows leaves it empty.
                DetailColl.Clear();
                for (int i = 0; i < Ds.Tables[0].Rows.Count; i++)
                {
                    ClsSc_MateWasterRequestBillSub omodel2 = new ClsSc_MateWasterRequestBillSub();
                    omodel2.HInterID = ClsPub.isLong(Ds.Tables[0].Rows[i]["HInterID"]);
                    omodel2.HEntryID = ClsPub.isLong(Ds.Tables[0].Rows[i]["HEntryID"]);
                    omodel2.HSourceInterID = ClsPub.isLong(Ds.Tables[0].Rows[i]["HSourceInterID"]);
                    omodel2.HSourceEntryID = ClsPub.isLong(Ds.Tables[0].Rows[i]["HSourceEntryID"]);
                    omodel2.HSourceBillType = Ds.Tables[0].Rows[i]["HSourceBillType"].ToString().Trim();
                    omodel2.HSourceBillNo = Ds.Tables[0].Rows[i]["HSourceBillNo"].ToString().Trim();
                    omodel2.HRelationQty = ClsPub.isDoule(Ds.Tables[0].Rows[i]["HRelationQty"]);
                    omodel2.HRelationMoney = ClsPub.isDoule(Ds.Tables[0].Rows[i]["HRelationMoney"]);
                    omodel2.HCloseMan = ClsPub.isStrNull(Ds.Tables[0].Rows[i]["HCloseMan"]);
                    omodel2.HCloseType = ClsPub.isBool(Ds.Tables[0].Rows[i]["HCloseType"]);
                    // Per-row close date goes through isDate, unlike the header's close date,
                    // which stays text.
                    omodel2.HEntryCloseDate = ClsPub.isDate(Ds.Tables[0].Rows[i]["HEntryCloseDate"]);
                    omodel2.HRemark = Ds.Tables[0].Rows[i]["HRemark"].ToString().Trim();
                    omodel2.HMaterID = ClsPub.isLong(Ds.Tables[0].Rows[i]["HMaterID"]);
                    omodel2.HMaterNumber = Ds.Tables[0].Rows[i]["HMaterNumber"].ToString().Trim();
                    omodel2.HUnitID = ClsPub.isLong(Ds.Tables[0].Rows[i]["HUnitID"]);
                    omodel2.HUnitNumber = Ds.Tables[0].Rows[i]["HUnitNumber"].ToString().Trim();
                    omodel2.HBatchNo = ClsPub.isStrNull(Ds.Tables[0].Rows[i]["HBatchNo"]);
                    omodel2.HQty = ClsPub.isDoule(Ds.Tables[0].Rows[i]["HQty"]);
                    omodel2.HPrice = ClsPub.isDoule(Ds.Tables[0].Rows[i]["HPrice"]);
                    omodel2.HMoney = ClsPub.isDoule(Ds.Tables[0].Rows[i]["HMoney"]);
                    omodel2.HICMOInterID = ClsPub.isLong(Ds.Tables[0].Rows[i]["HICMOInterID"]);
                    omodel2.HICMOBillNo = Ds.Tables[0].Rows[i]["HICMOBillNo"].ToString().Trim();
                    DetailColl.Add(omodel2);
                }
                sReturn = "显示单据成功！";
                return true;
            }
            catch (Exception ex)
            {
                sReturn = ex.Message;
                // The message is set and the exception is still rethrown, so callers get both
                // rather than a false return.
                throw ex;
            }
        }

        public bool CheckBill(long lngBillKey, ref string sReturn)
        {
            try
            {
                // User and server date are read once so the header stamp and the procedure receive
                // the same checker.
                string HChecker = ClsPub.CurUserName;
                string cDate = ClsPub.GetServerDate(-1);
                
                // Stamps the approver and server date on the header before the transfer bill is
                // created, so the header already shows as checked when the procedure runs; this
                // update runs in the same transaction as the exec below, so a failure in the exec
                // also undoes the stamp.
                oCn.BeginTran();
                oCn.RunProc(" Update " + MvarItemKey + " set HChecker='" + SqlText(HChecker) + "',HCheckDate='" + cDate + "' Where HInterID=" + lngBillKey.ToString());

                //创建移库单
                long lngAutolID = ClsPub.CreateBillID("1207", ref ClsPub.sExeReturnInfo);
                string cAutoBillno = ClsPub.CreateBillCode("1207", ref ClsPub.sExeReturnInfo, true);
                // The arguments go in order: source key, new ID, escaped new bill number, escaped
                // checker. That order must match the procedure's parameter list.
                oCn.RunProc("exec h_p_Kf_MoveStockBill_Add " + lngBillKey.ToString()+","
                                                             + lngAutolID.ToString() + ",'"
                                                             + SqlText(cAutoBillno) + "','" + SqlText(HChecker) + "'");
                // Committing here makes the header stamp and the procedure's work permanent
                // together.
                oCn.Commit();
                sReturn = "";
                return true;
            }
            catch (Exception ex)
            {
                // Undoes the header stamp and anything the procedure wrote, then rethrows with the
                // message also in sReturn.
                oCn.RollBack();
                sReturn = ex.Message;
                throw ex;
            }

        }
    }
}
