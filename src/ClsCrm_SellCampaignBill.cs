/*
 * Loads one marketing campaign bill into memory: the header row from Crm_SellCampaignBillMain and
 * its lines from Crm_SellCampaignBillSub. The constructor first sets the base bill's table keys,
 * report title and type codes. ShowBill then reads the header matched by HInterID into omodel and
 * afterwards every matching detail row into DetailColl. Those two members are what a caller reads
 * after a successful ShowBill. When no header is found they keep whatever an earlier call left in
 * them.
 */
namespace DAL
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;

    public class ClsCrm_SellCampaignBill : DBUtility.ClsXt_BaseBill
    {

        /// <summary>
        /// Header record filled by ShowBill; the same instance is overwritten field by field on
        /// each successful call rather than replaced.
        /// </summary>
        public Model.ClsCrm_SellCampaignBillMain omodel = new Model.ClsCrm_SellCampaignBillMain();

        /// <summary>
        /// Detail lines of the loaded bill, one entry per detail row whose HInterID equals the
        /// requested key; ShowBill clears and refills it.
        /// </summary>
        public List<Model.ClsCrm_SellCampaignBillSub> DetailColl = new List<Model.ClsCrm_SellCampaignBillSub>();
        public ClsCrm_SellCampaignBill()
        {
            //==========================================================

            this.MvarItemKeySub = "Crm_SellCampaignBillSub";
            // Only one detail table is loaded for this bill, so the second to fourth detail table
            // keys are set empty.
            this.MvarItemKeySub2 = "";
            this.MvarItemKeySub3 = "";
            this.MvarItemKeySub4 = "";
            this.MvarItemKey = "Crm_SellCampaignBillMain";
            this.MvarReportTitle = "营销活动";
            // Bill type and bill subtype are both given the same code.
            this.BillType = "4015";
            this.HBillSubType = "4015"; 

            //==========================================================
        }

        /// <summary>
        /// Finalizer drops the reference to the detail list; omodel is left untouched.
        /// </summary>
        ~ClsCrm_SellCampaignBill()
        {
            DetailColl = null;
        }

        /// <summary>
        /// 显示单据
        /// </summary>
        /// <param name="lngBillKey"></param>
        /// <returns></returns>
        public override bool ShowBill(long lngBillKey, ref string sReturn)
        {
            // A failure in either query or in any field conversion reaches the catch below, which
            // puts the exception message in sReturn and then rethrows, so the caller gets both the
            // text and the exception.
            try
            {

                // The second argument names the table inside the returned DataSet; only Tables[0]
                // is read afterwards.
                DataSet oDs = oCn.RunProcReturn("Select * from Crm_SellCampaignBillMain Where HInterID=" + lngBillKey.ToString(), "Crm_SellCampaignBillMain");
                // No header row means the bill does not exist: return false before omodel or
                // DetailColl are touched, so data from a previous call stays in place.
                if (oDs.Tables[0].Rows.Count == 0)
                {
                    sReturn = "单据未找到！";
                    return false;
                }


                //=================
                // 表头
                //================
                this.omodel.HYear = Pub_Class.ClsPub.isLong(oDs.Tables[0].Rows[0]["HYear"]);
                // Only the first row is read; any further rows with the same HInterID are ignored.
                this.omodel.HPeriod = Pub_Class.ClsPub.isLong(oDs.Tables[0].Rows[0]["HPeriod"]);
                this.omodel.HBillType = Pub_Class.ClsPub.isStrNull(oDs.Tables[0].Rows[0]["HBillType"]);
                this.omodel.HBillSubType = Pub_Class.ClsPub.isStrNull(oDs.Tables[0].Rows[0]["HBillSubType"]);
                this.omodel.HInterID = Pub_Class.ClsPub.isLong(oDs.Tables[0].Rows[0]["HInterID"]);
                this.omodel.HDate = Pub_Class.ClsPub.isDate(oDs.Tables[0].Rows[0]["HDate"]);
                // Columns read with ToString().Trim() become an empty string when the database
                // value is null, since DBNull.ToString returns an empty string; the other columns
                // go through the ClsPub converters instead.
                this.omodel.HBillNo = oDs.Tables[0].Rows[0]["HBillNo"].ToString().Trim();
                this.omodel.HBillStatus = Pub_Class.ClsPub.isInt(oDs.Tables[0].Rows[0]["HBillStatus"]);
                this.omodel.HCheckItemNowID = Pub_Class.ClsPub.isLong(oDs.Tables[0].Rows[0]["HCheckItemNowID"]);
                this.omodel.HCheckItemNextID = Pub_Class.ClsPub.isLong(oDs.Tables[0].Rows[0]["HCheckItemNextID"]);
                this.omodel.HCheckFlowID = Pub_Class.ClsPub.isLong(oDs.Tables[0].Rows[0]["HCheckFlowID"]);
                this.omodel.HRemark = oDs.Tables[0].Rows[0]["HRemark"].ToString().Trim();
                this.omodel.HBackDate = oDs.Tables[0].Rows[0]["HBackDate"].ToString().Trim();
                this.omodel.HBacker = oDs.Tables[0].Rows[0]["HBacker"].ToString().Trim();
                this.omodel.HCheckDate = oDs.Tables[0].Rows[0]["HCheckDate"].ToString().Trim();
                this.omodel.HChecker = oDs.Tables[0].Rows[0]["HChecker"].ToString().Trim();
                this.omodel.HMaker = oDs.Tables[0].Rows[0]["HMaker"].ToString().Trim();
                this.omodel.HMakeDate = oDs.Tables[0].Rows[0]["HMakeDate"].ToString().Trim();
                this.omodel.HUpDateDate = oDs.Tables[0].Rows[0]["HUpDateDate"].ToString().Trim();
                this.omodel.HUpDater = oDs.Tables[0].Rows[0]["HUpDater"].ToString().Trim();
                this.omodel.HCloseDate = oDs.Tables[0].Rows[0]["HCloseDate"].ToString().Trim();
                this.omodel.HCloseMan = oDs.Tables[0].Rows[0]["HCloseMan"].ToString().Trim();
                this.omodel.HCloseType = Pub_Class.ClsPub.isBool(oDs.Tables[0].Rows[0]["HCloseType"]);
                this.omodel.HDeleteDate = oDs.Tables[0].Rows[0]["HDeleteDate"].ToString().Trim();
                this.omodel.HDeleteMan = oDs.Tables[0].Rows[0]["HDeleteMan"].ToString().Trim();
                //=================
                // 表头
                //=================
                this.omodel.HName = Pub_Class.ClsPub.isStrNull(oDs.Tables[0].Rows[0]["HName"]);
                // Campaign-specific header fields follow; HDays is taken as stored and is not
                // computed here from the planned or actual dates.
                this.omodel.HEmpID = Pub_Class.ClsPub.isLong(oDs.Tables[0].Rows[0]["HEmpID"]);
                this.omodel.HSellTypeID = Pub_Class.ClsPub.isLong(oDs.Tables[0].Rows[0]["HSellTypeID"]);
                this.omodel.HSell = Pub_Class.ClsPub.isLong(oDs.Tables[0].Rows[0]["HSell"]);
                this.omodel.HDeptID = Pub_Class.ClsPub.isLong(oDs.Tables[0].Rows[0]["HDeptID"]);
                this.omodel.HPlanBegin = Pub_Class.ClsPub.isDate(oDs.Tables[0].Rows[0]["HPlanBegin"]);
                this.omodel.HPlanEnd = Pub_Class.ClsPub.isDate(oDs.Tables[0].Rows[0]["HPlanEnd"]);
                this.omodel.HRelBegin = Pub_Class.ClsPub.isDate(oDs.Tables[0].Rows[0]["HRelBegin"]);
                this.omodel.HRelEnd = Pub_Class.ClsPub.isDate(oDs.Tables[0].Rows[0]["HRelEnd"]);
                this.omodel.HDays = Pub_Class.ClsPub.isLong(oDs.Tables[0].Rows[0]["HDays"]);
                this.omodel.HCampaignStatus = Pub_Class.ClsPub.isStrNull(oDs.Tables[0].Rows[0]["HCampaignStatus"]);
                this.omodel.HContext = Pub_Class.ClsPub.isStrNull(oDs.Tables[0].Rows[0]["HContext"]);
                this.omodel.HTarget = Pub_Class.ClsPub.isStrNull(oDs.Tables[0].Rows[0]["HTarget"]);
                this.omodel.HNote = Pub_Class.ClsPub.isStrNull(oDs.Tables[0].Rows[0]["HNote"]);
                //=================
                // 表体
                //=================
                DataSet oDs2 = oCn.RunProcReturn("Select * from Crm_SellCampaignBillSub Where HInterID=" + lngBillKey.ToString(), "Crm_SellCampaignBillSub");
                // Clearing first stops lines from an earlier ShowBill from piling up; with zero
                // detail rows the list ends empty and the call still returns true.
                DetailColl.Clear();
                // Lines are added in the order the query returns them; the query has no ORDER BY,
                // so nothing here sorts them by HEntryID.
                for (int i = 0; i < oDs2.Tables[0].Rows.Count; i++)
                {
                    Model.ClsCrm_SellCampaignBillSub oMod = new Model.ClsCrm_SellCampaignBillSub();
                    oMod.HInterID = Pub_Class.ClsPub.isLong(oDs2.Tables[0].Rows[i]["HInterID"]);
                    oMod.HEntryID = Pub_Class.ClsPub.isLong(oDs2.Tables[0].Rows[i]["HEntryID"]);
                    oMod.HSourceInterID = Pub_Class.ClsPub.isLong(oDs2.Tables[0].Rows[i]["HSourceInterID"]);
                    oMod.HSourceEntryID = Pub_Class.ClsPub.isLong(oDs2.Tables[0].Rows[i]["HSourceEntryID"]);
                    oMod.HSourceBillType = oDs2.Tables[0].Rows[i]["HSourceBillType"].ToString().Trim();
                    oMod.HSourceBillNo = oDs2.Tables[0].Rows[i]["HSourceBillNo"].ToString().Trim();
                    oMod.HRelationQty = Pub_Class.ClsPub.isDoule(oDs2.Tables[0].Rows[i]["HRelationQty"]);
                    oMod.HRelationMoney = Pub_Class.ClsPub.isDoule(oDs2.Tables[0].Rows[i]["HRelationMoney"]);
                    oMod.HCloseMan = Pub_Class.ClsPub.isStrNull(oDs2.Tables[0].Rows[i]["HCloseMan"]);
                    oMod.HCloseType = Pub_Class.ClsPub.isBool(oDs2.Tables[0].Rows[i]["HCloseType"]);
                    oMod.HEntryCloseDate = Pub_Class.ClsPub.isDate(oDs2.Tables[0].Rows[i]["HEntryCloseDate"]);
                    oMod.HRemark = oDs2.Tables[0].Rows[i]["HRemark"].ToString().Trim();

                    //==============================================
                    oMod.HCusID = Pub_Class.ClsPub.isLong(oDs2.Tables[0].Rows[i]["HCusID"]);
                    oMod.HEmpID = Pub_Class.ClsPub.isLong(oDs2.Tables[0].Rows[i]["HEmpID"]);
                    oMod.HNote = Pub_Class.ClsPub.isStrNull(oDs2.Tables[0].Rows[i]["HNote"]);
                    // A new model object is built per row, so entries in DetailColl share no
                    // state.
                    DetailColl.Add(oMod);
                    //==============================================

                }

                // The success text is set only after both the header and all lines have been
                // loaded.
                sReturn = "显示单据成功！";
                return true;
            }
            catch (Exception ex)
            {
                sReturn = ex.Message;
                throw ex;
            }
        }
    }
}
