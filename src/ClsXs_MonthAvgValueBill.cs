/*
 * Loads one monthly average value bill: the header row from Xs_MonthAvgValueBillMain goes into
 * omodel, and its lines from Xs_MonthAvgValueBillSub go into DetailColl, both matched on HInterID.
 * The constructor fixes the table names and sets both BillType and HBillSubType to 1414. ShowBill
 * must run before omodel or DetailColl is read, and each successful call replaces the previous
 * bill's lines. Failure is reported twice: sReturn gets the exception message, and the exception
 * is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SQLHelper;
using DBUtility;
using Pub_Class;
using Model;


namespace DAL
{
    public class ClsXs_MonthAvgValueBill : ClsXt_BaseBill
    {
        /// <summary>
        /// omodel and DetailColl together hold the bill last shown; both are public, and ShowBill
        /// overwrites them.
        /// </summary>
        public ClsXs_MonthAvgValueBillMain omodel = new ClsXs_MonthAvgValueBillMain();
        public List<ClsXs_MonthAvgValueBillSub> DetailColl = new List<ClsXs_MonthAvgValueBillSub>();

        /// <summary>
        /// MvarItemKey names both the header table and the DataSet table that ShowBill indexes, so
        /// the two must stay equal.
        /// </summary>
        public ClsXs_MonthAvgValueBill()
        {
            MvarItemKeySub = "Xs_MonthAvgValueBillSub";
            MvarItemKeySub2 = "";
            MvarItemKeySub3 = "";
            MvarItemKeySub4 = "";
            MvarItemKey = "Xs_MonthAvgValueBillMain";
            MvarReportTitle = "月度人均产值表";
            BillType = "1414";
            this.HBillSubType = "1414";
        }
        ~ClsXs_MonthAvgValueBill()
        {
            DetailColl = null;
        }

        /// <summary>
        /// A missing header returns false before DetailColl is touched, so the list keeps the lines
        /// from the previous call.
        /// </summary>
        public override bool ShowBill(long lngBillKey, ref string sReturn)
        {
            try
            {
                DataSet Ds = oCn.RunProcReturn("Select * from Xs_MonthAvgValueBillMain Where HInterID=" + lngBillKey, "Xs_MonthAvgValueBillMain");
                if (Ds.Tables[MvarItemKey].Rows.Count == 0)
                {
                    sReturn = "单据未找到！";
                    return false;
                }
                // Header fields are assigned one by one onto the existing omodel, not onto a new
                // instance, so any field not listed here keeps its earlier value.
                this.omodel.HYear = ClsPub.isLong(Ds.Tables[MvarItemKey].Rows[0]["HYear"]);
                this.omodel.HPeriod = ClsPub.isLong(Ds.Tables[MvarItemKey].Rows[0]["HPeriod"]);
                this.omodel.HBillType = ClsPub.isStrNull(Ds.Tables[MvarItemKey].Rows[0]["HBillType"]);
                this.omodel.HBillSubType = ClsPub.isStrNull(Ds.Tables[MvarItemKey].Rows[0]["HBillSubType"]);
                this.omodel.HInterID = ClsPub.isLong(Ds.Tables[MvarItemKey].Rows[0]["HInterID"]);
                // HDate goes through ClsPub.isDate, while the audit dates below are stored as
                // trimmed text and HCloseType goes through isBool.
                this.omodel.HDate = ClsPub.isDate(Ds.Tables[MvarItemKey].Rows[0]["HDate"]);
                this.omodel.HBillNo = Ds.Tables[MvarItemKey].Rows[0]["HBillNo"].ToString().Trim();
                this.omodel.HBillStatus = ClsPub.isInt(Ds.Tables[MvarItemKey].Rows[0]["HBillStatus"]);
                this.omodel.HCheckItemNowID = ClsPub.isLong(Ds.Tables[MvarItemKey].Rows[0]["HCheckItemNowID"]);
                this.omodel.HCheckItemNextID = ClsPub.isLong(Ds.Tables[MvarItemKey].Rows[0]["HCheckItemNextID"]);
                this.omodel.HCheckFlowID = ClsPub.isLong(Ds.Tables[MvarItemKey].Rows[0]["HCheckFlowID"]);
                this.omodel.HRemark = Ds.Tables[MvarItemKey].Rows[0]["HRemark"].ToString().Trim();
                this.omodel.HBackDate = Ds.Tables[MvarItemKey].Rows[0]["HBackDate"].ToString().Trim();
                this.omodel.HBacker = Ds.Tables[MvarItemKey].Rows[0]["HBacker"].ToString().Trim();
                this.omodel.HCheckDate = Ds.Tables[MvarItemKey].Rows[0]["HCheckDate"].ToString().Trim();
                this.omodel.HChecker = Ds.Tables[MvarItemKey].Rows[0]["HChecker"].ToString().Trim();
                this.omodel.HMaker = Ds.Tables[MvarItemKey].Rows[0]["HMaker"].ToString().Trim();
                this.omodel.HMakeDate = Ds.Tables[MvarItemKey].Rows[0]["HMakeDate"].ToString().Trim();
                this.omodel.HUpDateDate = Ds.Tables[MvarItemKey].Rows[0]["HUpDateDate"].ToString().Trim();
                this.omodel.HUpDater = Ds.Tables[MvarItemKey].Rows[0]["HUpDater"].ToString().Trim();
                this.omodel.HCloseDate = Ds.Tables[MvarItemKey].Rows[0]["HCloseDate"].ToString().Trim();
                this.omodel.HCloseMan = Ds.Tables[MvarItemKey].Rows[0]["HCloseMan"].ToString().Trim();
                this.omodel.HCloseType = ClsPub.isBool(Ds.Tables[MvarItemKey].Rows[0]["HCloseType"]);
                this.omodel.HDeleteDate = Ds.Tables[MvarItemKey].Rows[0]["HDeleteDate"].ToString().Trim();
                this.omodel.HDeleteMan = Ds.Tables[MvarItemKey].Rows[0]["HDeleteMan"].ToString().Trim();
                this.omodel.HExplanation = ClsPub.isStrNull(Ds.Tables[MvarItemKey].Rows[0]["HExplanation"]);
                this.omodel.HInnerBillNo = ClsPub.isStrNull(Ds.Tables[MvarItemKey].Rows[0]["HInnerBillNo"]);
                this.omodel.HQty = ClsPub.isDoule(Ds.Tables[MvarItemKey].Rows[0]["HQty"]);
                this.omodel.HRate = ClsPub.isDoule(Ds.Tables[MvarItemKey].Rows[0]["HRate"]);

                // Lines are fetched only after the header is filled. If this query or a row
                // conversion throws, omodel already shows the new bill, while DetailColl may be
                // cleared or hold only the rows read so far.
                DataSet Ds2 = oCn.RunProcReturn("Select * from Xs_MonthAvgValueBillSub Where HInterID=" + lngBillKey, "Xs_MonthAvgValueBillSub");
                // Clearing first stops lines from an earlier bill mixing with this one; a bill
                // with no sub rows leaves the list empty and still returns true.
                DetailColl.Clear();
                // Rows are added in the order the query returns them; the query has no ORDER BY,
                // so HEntryID order is not guaranteed.
                for (int I = 0; I < Ds2.Tables[0].Rows.Count; I++)
                {
                    ClsXs_MonthAvgValueBillSub oDetail;
                    // Each row needs its own object; reusing one instance would make every list
                    // entry refer to the last row read.
                    oDetail = new ClsXs_MonthAvgValueBillSub();
                    oDetail.HInterID = ClsPub.isLong(Ds2.Tables[0].Rows[I]["HInterID"]);
                    oDetail.HEntryID = ClsPub.isLong(Ds2.Tables[0].Rows[I]["HEntryID"]);
                    oDetail.HSourceInterID = ClsPub.isLong(Ds2.Tables[0].Rows[I]["HSourceInterID"]);
                    oDetail.HSourceEntryID = ClsPub.isLong(Ds2.Tables[0].Rows[I]["HSourceEntryID"]);
                    oDetail.HSourceBillType = Ds2.Tables[0].Rows[I]["HSourceBillType"].ToString().Trim();
                    oDetail.HSourceBillNo = Ds2.Tables[0].Rows[I]["HSourceBillNo"].ToString().Trim();                    
                    oDetail.HRelationQty = ClsPub.isDoule(Ds2.Tables[0].Rows[I]["HRelationQty"]);                    
                    oDetail.HRelationMoney = ClsPub.isDoule(Ds2.Tables[0].Rows[I]["HRelationMoney"]);
                    oDetail.HCloseMan = ClsPub.isStrNull(Ds2.Tables[0].Rows[I]["HCloseMan"]);
                    oDetail.HCloseType = ClsPub.isBool(Ds2.Tables[0].Rows[I]["HCloseType"]);                    
                    oDetail.HEntryCloseDate = ClsPub.isDate(Ds2.Tables[0].Rows[I]["HEntryCloseDate"]);
                    oDetail.HRemark = Ds2.Tables[0].Rows[I]["HRemark"].ToString().Trim();
                    oDetail.HValueID = ClsPub.isLong(Ds2.Tables[0].Rows[I]["HValueID"]);                    
                    oDetail.HSumValue = ClsPub.isDoule(Ds2.Tables[0].Rows[I]["HSumValue"]);
                    oDetail.HQty_JJG = ClsPub.isDoule(Ds2.Tables[0].Rows[I]["HQty_JJG"]);
                    oDetail.HQty_ZP = ClsPub.isDoule(Ds2.Tables[0].Rows[I]["HQty_ZP"]);
                    oDetail.HQty_CJJS = ClsPub.isDoule(Ds2.Tables[0].Rows[I]["HQty_CJJS"]);
                    oDetail.HQty_ZZYB = ClsPub.isLong(Ds2.Tables[0].Rows[I]["HQty_ZZYB"]);
                    oDetail.HQty_ZZSB = ClsPub.isDoule(Ds2.Tables[0].Rows[I]["HQty_ZZSB"]);
                    oDetail.HQty_BMCL = ClsPub.isDoule(Ds2.Tables[0].Rows[I]["HQty_BMCL"]);
                    oDetail.HQty_CK = ClsPub.isDoule(Ds2.Tables[0].Rows[I]["HQty_CK"]);
                    oDetail.HQty_JH = ClsPub.isDoule(Ds2.Tables[0].Rows[I]["HQty_JH"]);
                    oDetail.HQty_JY = ClsPub.isDoule(Ds2.Tables[0].Rows[I]["HQty_JY"]);
                    oDetail.HQty_JS = ClsPub.isDoule(Ds2.Tables[0].Rows[I]["HQty_JS"]);
                    oDetail.HQty_GY = ClsPub.isDoule(Ds2.Tables[0].Rows[I]["HQty_GY"]);
                    // HlineTotal, HAvgValue, HSumTotal and HAvgValue2 are taken as stored values;
                    // nothing here recomputes them from the quantity columns.
                    oDetail.HlineTotal = ClsPub.isDoule(Ds2.Tables[0].Rows[I]["HlineTotal"]);
                    oDetail.HAvgValue = ClsPub.isDoule(Ds2.Tables[0].Rows[I]["HAvgValue"]);
                    oDetail.HQty_GLFT = ClsPub.isDoule(Ds2.Tables[0].Rows[I]["HQty_GLFT"]);
                    oDetail.HSumTotal = ClsPub.isDoule(Ds2.Tables[0].Rows[I]["HSumTotal"]);
                    oDetail.HAvgValue2 = ClsPub.isDoule(Ds2.Tables[0].Rows[I]["HAvgValue2"]);

                    this.DetailColl.Add(oDetail);
                }

                sReturn = "显示单据成功！";
                return true;
            }
            catch (Exception e)
            {
                // sReturn is set before the rethrow, so a caller that catches the exception can
                // still show the message.
                sReturn = e.Message;
                throw e;
            }
        }


    }
}
