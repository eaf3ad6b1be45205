/*
 * Loads one abnormal-work-hours dispatch bill (异常工时派工单) and supports its save and approval steps.
 * ShowBill copies the header row of Pay_ErrWorkTimesSendBillMain into omodel and the matching
 * Pay_ErrWorkTimesSendBillSub rows into DetailColl, linking both by HInterID. DeptGroup checks
 * that no other bill made from the same source document already uses the same department and
 * group, and refuses the save otherwise. CheckBill stamps the header with the current user and one
 * server date as checker, check date and HAccDate. All three methods query through the inherited
 * oCn connection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;
using DBUtility;
using System.Data;
using Pub_Control;
using Model;

namespace DAL
{
 /// <summary>
 /// 异常工时派工单
 /// </summary>
    public class ClsPay_ErrWorkTimesSendBill : ClsXt_BaseBill
    {
        #region Constructors and Destructor
        /// <summary>
        /// Header model reused across loads; ShowBill overwrites its properties in place.
        /// </summary>
        public ClsPay_ErrWorkTimesSendBillMain omodel = new ClsPay_ErrWorkTimesSendBillMain();
        /// <summary>
        /// Detail lines of the last bill ShowBill found, cleared before each refill.
        /// </summary>
        public System.Collections.Generic.List<Model.ClsPay_ErrWorkTimesSendBillSub> DetailColl = new List<Model.ClsPay_ErrWorkTimesSendBillSub>(); 
        public ClsPay_ErrWorkTimesSendBill()
        {
            // MvarItemKey is the header table that CheckBill updates; MvarItemKeySub names the one
            // detail table.
            this.MvarItemKeySub = "Pay_ErrWorkTimesSendBillSub";
            this.MvarItemKeySub2 = "";
            this.MvarItemKeySub3 = "";
            this.MvarItemKeySub4 = "";
            this.MvarItemKey = "Pay_ErrWorkTimesSendBillMain";
            this.MvarReportTitle = "异常工时派工单";
            this.BillType = "2232";
            this.HBillSubType = "2232";
        }
        /// <summary>
        /// Finalizer that only drops the detail-list reference when the object is collected.
        /// </summary>
        ~ClsPay_ErrWorkTimesSendBill()
        {
            this.DetailColl = null;
        }                          
        #endregion

        #region Methods       
        public override bool ShowBill(long lngBillKey, ref string sReturn)
        {
            try
            {
                DataSet oDataSet = oCn.RunProcReturn("Select * from Pay_ErrWorkTimesSendBillMain Where HInterID=" + lngBillKey.ToString(), "Pay_ErrWorkTimesSendBillMain");
                // When no header row has this HInterID, the method returns false without touching
                // omodel or DetailColl, so the previous bill's data stays in place.
                if (oDataSet.Tables[0].Rows.Count == 0)
                {
                    sReturn = "单据未找到！";
                    return false;
                }

                // Only row 0 is read. Plain text columns use ToString().Trim(), which yields an
                // empty string for DBNull; the other columns go through the ClsPub converters.
                omodel.HYear = ClsPub.isLong((oDataSet.Tables[0].Rows[0]["HYear"]));
                omodel.HPeriod = ClsPub.isLong((oDataSet.Tables[0].Rows[0]["HPeriod"]));
                omodel.HBillType = ClsPub.isStrNull(oDataSet.Tables[0].Rows[0]["HBillType"]);
                omodel.HBillSubType = ClsPub.isStrNull(oDataSet.Tables[0].Rows[0]["HBillSubType"]);
                omodel.HInterID = ClsPub.isLong((oDataSet.Tables[0].Rows[0]["HInterID"]));
                omodel.HDate = ClsPub.isDate((oDataSet.Tables[0].Rows[0]["HDate"]));
                omodel.HBillNo = oDataSet.Tables[0].Rows[0]["HBillNo"].ToString().Trim();
                omodel.HBillStatus = ClsPub.isInt((oDataSet.Tables[0].Rows[0]["HBillStatus"]));
                omodel.HCheckItemNowID = ClsPub.isLong((oDataSet.Tables[0].Rows[0]["HCheckItemNowID"]));
                omodel.HCheckItemNextID = ClsPub.isLong((oDataSet.Tables[0].Rows[0]["HCheckItemNextID"]));
                omodel.HCheckFlowID = ClsPub.isLong((oDataSet.Tables[0].Rows[0]["HCheckFlowID"]));
                omodel.HRemark = oDataSet.Tables[0].Rows[0]["HRemark"].ToString().Trim();
                omodel.HBackDate = oDataSet.Tables[0].Rows[0]["HBackDate"].ToString().Trim();
                omodel.HBacker = oDataSet.Tables[0].Rows[0]["HBacker"].ToString().Trim();
                omodel.HCheckDate = oDataSet.Tables[0].Rows[0]["HCheckDate"].ToString().Trim();
                omodel.HChecker = oDataSet.Tables[0].Rows[0]["HChecker"].ToString().Trim();
                omodel.HMaker = oDataSet.Tables[0].Rows[0]["HMaker"].ToString().Trim();
                omodel.HMakeDate = oDataSet.Tables[0].Rows[0]["HMakeDate"].ToString().Trim();
                omodel.HUpDateDate = oDataSet.Tables[0].Rows[0]["HUpDateDate"].ToString().Trim();
                omodel.HUpDater = oDataSet.Tables[0].Rows[0]["HUpDater"].ToString().Trim();
                omodel.HCloseDate = oDataSet.Tables[0].Rows[0]["HCloseDate"].ToString().Trim();
                omodel.HCloseMan = oDataSet.Tables[0].Rows[0]["HCloseMan"].ToString().Trim();
                omodel.HCloseType = ClsPub.isBool((oDataSet.Tables[0].Rows[0]["HCloseType"]));
                omodel.HDeleteDate = oDataSet.Tables[0].Rows[0]["HDeleteDate"].ToString().Trim();
                omodel.HDeleteMan = oDataSet.Tables[0].Rows[0]["HDeleteMan"].ToString().Trim();
				// Fields specific to this bill follow. The header carries its own source links
				// (HSourceInterID, HSourceEntryID, HSourceBillNo, HSourceBillType), and DeptGroup
				// matches on HSourceInterID to find sibling bills from the same source.
				omodel.HEmpID=ClsPub.isLong((oDataSet.Tables[0].Rows[0]["HEmpID"]));
				omodel.HWorkShopID=ClsPub.isLong((oDataSet.Tables[0].Rows[0]["HWorkShopID"]));
				omodel.HMaterID=ClsPub.isLong((oDataSet.Tables[0].Rows[0]["HMaterID"]));
				omodel.HDeptID=ClsPub.isLong((oDataSet.Tables[0].Rows[0]["HDeptID"]));
				omodel.HGroupID=ClsPub.isLong((oDataSet.Tables[0].Rows[0]["HGroupID"]));
				omodel.HWorkTypeID=ClsPub.isLong((oDataSet.Tables[0].Rows[0]["HWorkTypeID"]));
				omodel.HMangerID=ClsPub.isLong((oDataSet.Tables[0].Rows[0]["HMangerID"]));
				// Summed requested and actual hours are read as stored; they are not recomputed
				// from the detail lines here.
				omodel.HSumRequestTimes=ClsPub.isDoule((oDataSet.Tables[0].Rows[0]["HSumRequestTimes"]));
				omodel.HSumRelTimes=ClsPub.isDoule((oDataSet.Tables[0].Rows[0]["HSumRelTimes"]));
				omodel.HExplanation=ClsPub.isStrNull(oDataSet.Tables[0].Rows[0]["HExplanation"]);
				omodel.HInnerBillNo=ClsPub.isStrNull(oDataSet.Tables[0].Rows[0]["HInnerBillNo"]);
				omodel.HSourceInterID=ClsPub.isLong((oDataSet.Tables[0].Rows[0]["HSourceInterID"]));
				omodel.HSourceEntryID=ClsPub.isLong((oDataSet.Tables[0].Rows[0]["HSourceEntryID"]));
				omodel.HSourceBillNo=ClsPub.isStrNull(oDataSet.Tables[0].Rows[0]["HSourceBillNo"]);
				omodel.HSourceBillType=ClsPub.isStrNull(oDataSet.Tables[0].Rows[0]["HSourceBillType"]);
				omodel.HType=ClsPub.isStrNull(oDataSet.Tables[0].Rows[0]["HType"]);
				omodel.HPlanMan=ClsPub.isStrNull(oDataSet.Tables[0].Rows[0]["HPlanMan"]);
				omodel.HWorkShopEmp=ClsPub.isStrNull(oDataSet.Tables[0].Rows[0]["HWorkShopEmp"]);
				omodel.HNowStatus=ClsPub.isStrNull(oDataSet.Tables[0].Rows[0]["HNowStatus"]);
				omodel.HPlanQty=ClsPub.isDoule((oDataSet.Tables[0].Rows[0]["HPlanQty"]));
				// HAccDate is the same column that CheckBill later sets to the approval date.
				omodel.HAccDate=ClsPub.isDate((oDataSet.Tables[0].Rows[0]["HAccDate"]));

                

                DataSet oDataSet1 = oCn.RunProcReturn("Select * from Pay_ErrWorkTimesSendBillSub Where HInterID=" + lngBillKey.ToString(), "Pay_ErrWorkTimesSendBillSub");               
                // Clearing first keeps rows from different bills apart on repeated calls. Zero
                // detail rows still counts as success.
                DetailColl.Clear();
                for (int i = 0; i < oDataSet1.Tables[0].Rows.Count; i++)
                {
                    Model.ClsPay_ErrWorkTimesSendBillSub oMolde = new ClsPay_ErrWorkTimesSendBillSub();
                    oMolde.HInterID = ClsPub.isLong((oDataSet1.Tables[0].Rows[i]["HInterID"]));
                    oMolde.HEntryID = ClsPub.isLong((oDataSet1.Tables[0].Rows[i]["HEntryID"]));
                    oMolde.HSourceInterID = ClsPub.isLong((oDataSet1.Tables[0].Rows[i]["HSourceInterID"]));
                    oMolde.HSourceEntryID = ClsPub.isLong((oDataSet1.Tables[0].Rows[i]["HSourceEntryID"]));
                    oMolde.HSourceBillType = oDataSet1.Tables[0].Rows[i]["HSourceBillType"].ToString().Trim();
                    oMolde.HSourceBillNo = oDataSet1.Tables[0].Rows[i]["HSourceBillNo"].ToString().Trim();
                    oMolde.HRelationQty = ClsPub.isDoule((oDataSet1.Tables[0].Rows[i]["HRelationQty"]));
                    oMolde.HRelationMoney = ClsPub.isDoule((oDataSet1.Tables[0].Rows[i]["HRelationMoney"]));
                    oMolde.HCloseMan = ClsPub.isStrNull(oDataSet1.Tables[0].Rows[i]["HCloseMan"]);
                    oMolde.HCloseType = ClsPub.isBool((oDataSet1.Tables[0].Rows[i]["HCloseType"]));
                    oMolde.HEntryCloseDate = ClsPub.isDate((oDataSet1.Tables[0].Rows[i]["HEntryCloseDate"]));
                    oMolde.HRemark = oDataSet1.Tables[0].Rows[i]["HRemark"].ToString().Trim();
                    // Besides the common link and close fields, each line carries an employee, a
                    // work type, a pay amount, and hour and pay figures.
                    oMolde.HEmpID = ClsPub.isLong((oDataSet1.Tables[0].Rows[i]["HEmpID"]));
                    oMolde.HWorkTypeID = ClsPub.isLong((oDataSet1.Tables[0].Rows[i]["HWorkTypeID"]));


                    oMolde.HPayMoney = ClsPub.isDoule((oDataSet1.Tables[0].Rows[i]["HPayMoney"]));
                    oMolde.HTimes = ClsPub.isDoule((oDataSet1.Tables[0].Rows[i]["HTimes"]));
                    oMolde.HRelTimes = ClsPub.isDoule((oDataSet1.Tables[0].Rows[i]["HRelTimes"]));
                    oMolde.HRelPay = ClsPub.isDoule((oDataSet1.Tables[0].Rows[i]["HRelPay"]));
                    // HBTimes and HETimes go through isDate, so they hold date-time values, unlike
                    // the numeric HTimes and HRelTimes above.
                    oMolde.HBTimes = ClsPub.isDate((oDataSet1.Tables[0].Rows[i]["HBTimes"]));
                    oMolde.HETimes = ClsPub.isDate((oDataSet1.Tables[0].Rows[i]["HETimes"]));
                    DetailColl.Add(oMolde);
                }
                sReturn = "显示单据成功！";
                return true;

            }
            catch (Exception err)
            {
                // The message is kept in sReturn before the exception propagates to the caller.
                sReturn = err.Message;
                throw err;
            }
        }


        /// <summary>
        /// Returns false when another header row shares the same source bill, department and group.
        /// The HInterID filter excludes the bill being checked, so an existing bill does not clash
        /// with its own stored row. Example: saving bill 10 with source 5, department 3 and group 7
        /// fails if bill 12 also has source 5, department 3 and group 7, but passes when bill 10 is
        /// the only match. sReturn is left unchanged on success, and database errors propagate
        /// because there is no try block.
        /// </summary>
        public bool DeptGroup(long HDeptID,long HGroupID,long HSourceInterID,long HInterID, ref string sReturn)
        {

            // All four values are longs written as plain numbers. An HInterID of 0 excludes only a
            // row keyed 0, so every stored bill with the same three values counts.
            DataSet oData = oCn.RunProcReturn("select * from Pay_ErrWorkTimesSendBillMain where HSourceInterID=" + HSourceInterID.ToString() + "  and hdeptid=" + HDeptID + " and hgroupid=" + HGroupID + " and hinterid<>" + HInterID, "Pay_ErrWorkTimesSendBillMain");
          
            if (oData.Tables[0].Rows.Count > 0)
            {
                sReturn = "存在相同部门班组，不允许保存！";
                return false;
            }


            return true;
        }


        /// <summary>
        /// Records approval on the header row keyed by lngBillKey. The current user becomes
        /// HChecker, and one server date value is written to both HCheckDate and HAccDate, so the
        /// two match after this call.
        /// </summary>
        public bool CheckBill(long lngBillKey, ref string sReturn)
        {

            try
            {
                string sEmpID= ClsPub.CurUserName;
                // The date is fetched once and reused for both columns.
                string Date =ClsPub.GetServerDate(-1);
                // Single quotes in the user name are doubled and a null name becomes empty, so the
                // value stays inside its SQL string literal.
                oCn.RunProc(" Update " + this.MvarItemKey + " set HChecker='" + (sEmpID ?? "").Replace("'", "''") + "',HCheckDate='" + Date + "',HAccDate='" + Date + "' Where HInterID=" + lngBillKey.ToString());
                // sReturn is cleared and true is returned once the update runs without throwing.
                sReturn = "";
                return true;

            }
            catch (Exception err)
            {
                sReturn = err.Message;
                throw err;
            }
        }

        #endregion
    }







}
