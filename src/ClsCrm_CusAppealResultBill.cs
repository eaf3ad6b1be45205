/*
 * Loads one bill: its header row from Crm_CusAppealResultBillMain and its entry rows from
 * Crm_CusAppealResultBillSub, both matched on HInterID. ShowBill fills the public omodel header
 * and rebuilds DetailColl from scratch, so callers read both fields after a successful call. The
 * constructor registers the main and sub table names, the report title and the bill type with the
 * base class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model;
using Pub_Class;

namespace DAL
{
    public class ClsCrm_CusAppealResultBill : DBUtility.ClsXt_BaseBill
    {
        /// <summary>
        /// Holds the header of the last bill loaded. When ShowBill finds no header, its fields keep
        /// their earlier values.
        /// </summary>
        public ClsCrm_CusAppealResultBillMain omodel = new ClsCrm_CusAppealResultBillMain();
        /// <summary>
        /// Holds the entry lines of the last bill loaded. ShowBill clears and refills it each time
        /// it finds a header.
        /// </summary>
        public List<ClsCrm_CusAppealResultBillSub> DetailColl = new List<ClsCrm_CusAppealResultBillSub>();
        //2010-09-01 增加投诉结果初始化
        public ClsCrm_CusAppealResultBill()
        {
            // Registers the main table and one sub table, with the other sub keys left empty. Bill
            // type and subtype use the same code.
            MvarItemKeySub = "Crm_CusAppealResultBillSub";
            MvarItemKeySub2 = "";
            MvarItemKeySub3 = "";
            MvarItemKeySub4 = "";
            MvarItemKey = "Crm_CusAppealResultBillMain";
            MvarReportTitle = "客户投诉判定单";
            BillType = "3033";   //客户投诉判定单单据类型
            HBillSubType = "3033"; //客户投诉判定单单据子红蓝字
        }

        /// <summary>
        /// Drops the reference to the entry list when the object is finalized.
        /// </summary>
        ~ClsCrm_CusAppealResultBill()
        {
            DetailColl = null;
        }

        /// <summary>
        /// Returns false with the not-found text when no header matches. Otherwise it loads the
        /// header and its entries and returns true, even when the bill has no entry rows.
        /// </summary>
        public override bool ShowBill(long lngBillKey, ref string sReturn)
        {
            try
            {
                // The key is numeric and goes into the SQL unquoted. For example, key 1005 gives
                // Where HInterID=1005.
                DataSet ods = oCn.RunProcReturn("Select * from Crm_CusAppealResultBillMain Where HInterID=" + lngBillKey.ToString(), "Crm_CusAppealResultBillMain");
                if (ods.Tables[0].Rows.Count == 0)
                {
                    sReturn = "单据未找到！";
                    return false;
                }
                // Numeric, date and boolean columns go through the ClsPub converters. Many text
                // and audit columns are instead copied with ToString().Trim().
                this.omodel.HYear = ClsPub.isLong(ods.Tables[0].Rows[0]["HYear"]);
                this.omodel.HPeriod = ClsPub.isLong(ods.Tables[0].Rows[0]["HPeriod"]);
                this.omodel.HBillType = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HBillType"]);
                this.omodel.HBillSubType = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HBillSubType"]);
                this.omodel.HInterID = ClsPub.isLong(ods.Tables[0].Rows[0]["HInterID"]);
                this.omodel.HDate = ClsPub.isDate(ods.Tables[0].Rows[0]["HDate"]);
                // Surrounding spaces are trimmed from the bill number as it is copied.
                this.omodel.HBillNo = ods.Tables[0].Rows[0]["HBillNo"].ToString().Trim();
                this.omodel.HBillStatus = ClsPub.isInt(ods.Tables[0].Rows[0]["HBillStatus"]);
                this.omodel.HCheckItemNowID = ClsPub.isLong(ods.Tables[0].Rows[0]["HCheckItemNowID"]);
                this.omodel.HCheckItemNextID = ClsPub.isLong(ods.Tables[0].Rows[0]["HCheckItemNextID"]);
                this.omodel.HCheckFlowID = ClsPub.isLong(ods.Tables[0].Rows[0]["HCheckFlowID"]);
                this.omodel.HRemark = ods.Tables[0].Rows[0]["HRemark"].ToString().Trim();
                // HBackDate, HCheckDate, HMakeDate and the other audit dates are kept in their
                // trimmed text form. Only HDate is converted to a date.
                this.omodel.HBackDate = ods.Tables[0].Rows[0]["HBackDate"].ToString().Trim();
                this.omodel.HBacker = ods.Tables[0].Rows[0]["HBacker"].ToString().Trim();
                this.omodel.HCheckDate = ods.Tables[0].Rows[0]["HCheckDate"].ToString().Trim();
                this.omodel.HChecker = ods.Tables[0].Rows[0]["HChecker"].ToString().Trim();
                this.omodel.HMaker = ods.Tables[0].Rows[0]["HMaker"].ToString().Trim();
                this.omodel.HMakeDate = ods.Tables[0].Rows[0]["HMakeDate"].ToString().Trim();
                this.omodel.HUpDateDate = ods.Tables[0].Rows[0]["HUpDateDate"].ToString().Trim();
                this.omodel.HUpDater = ods.Tables[0].Rows[0]["HUpDater"].ToString().Trim();
                this.omodel.HCloseDate = ods.Tables[0].Rows[0]["HCloseDate"].ToString().Trim();
                this.omodel.HCloseMan = ods.Tables[0].Rows[0]["HCloseMan"].ToString().Trim();
                // HCloseType is the only header column read through isBool.
                this.omodel.HCloseType = ClsPub.isBool(ods.Tables[0].Rows[0]["HCloseType"]);
                this.omodel.HDeleteDate = ods.Tables[0].Rows[0]["HDeleteDate"].ToString().Trim();
                this.omodel.HDeleteMan = ods.Tables[0].Rows[0]["HDeleteMan"].ToString().Trim();
                this.omodel.HManagerID = ClsPub.isLong(ods.Tables[0].Rows[0]["HManagerID"]);
                this.omodel.HArtEmpID = ClsPub.isLong(ods.Tables[0].Rows[0]["HArtEmpID"]);
                this.omodel.HEmpID = ClsPub.isLong(ods.Tables[0].Rows[0]["HEmpID"]);
                this.omodel.HUseTime = ClsPub.isDoule(ods.Tables[0].Rows[0]["HUseTime"]);
                this.omodel.HMaterID = ClsPub.isLong(ods.Tables[0].Rows[0]["HMaterID"]);
                this.omodel.HUnitID = ClsPub.isLong(ods.Tables[0].Rows[0]["HUnitID"]);
                this.omodel.HQty = ClsPub.isDoule(ods.Tables[0].Rows[0]["HQty"]);
                this.omodel.HPrice = ClsPub.isDoule(ods.Tables[0].Rows[0]["HPrice"]);
                this.omodel.HMoney = ClsPub.isDoule(ods.Tables[0].Rows[0]["HMoney"]);
                this.omodel.HLev = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HLev"]);
                this.omodel.HWorkedProc = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HWorkedProc"]);
                this.omodel.HBatchNo = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HBatchNo"]);
                this.omodel.HWorkedResult = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HWorkedResult"]);
                // These source fields link this bill to the bill it was created from. They are
                // read as numbers, except for type and number, which are text.
                this.omodel.HSourceInterID = ClsPub.isLong(ods.Tables[0].Rows[0]["HSourceInterID"]);
                this.omodel.HSourceEntryID = ClsPub.isLong(ods.Tables[0].Rows[0]["HSourceEntryID"]);
                this.omodel.HSourceBillType = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HSourceBillType"]);
                this.omodel.HSourceBillNo = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HSourceBillNo"]);
                this.omodel.HRelationQty = ClsPub.isDoule(ods.Tables[0].Rows[0]["HRelationQty"]);
                this.omodel.HRelationMoney = ClsPub.isDoule(ods.Tables[0].Rows[0]["HRelationMoney"]);

                // Entry rows use the same key and have no ORDER BY, so DetailColl follows whatever
                // order the database returns.
                DataSet ods2 = oCn.RunProcReturn("Select * from Crm_CusAppealResultBillSub Where HInterID=" + lngBillKey.ToString(), "Crm_CusAppealResultBillSub");
                // Clearing first stops entries from an earlier call piling up when the same object
                // loads another bill.
                this.DetailColl.Clear();
                ClsCrm_CusAppealResultBillSub o;
                for (int i = 0; i < ods2.Tables[0].Rows.Count; i++)
                {
                    // A new object is created for each row, so every list element holds its own
                    // values.
                    o = new ClsCrm_CusAppealResultBillSub();
                    o.HInterID = ClsPub.isLong(ods2.Tables[0].Rows[i]["HInterID"]);
                    o.HEntryID = ClsPub.isLong(ods2.Tables[0].Rows[i]["HEntryID"]);
                    o.HSourceInterID = ClsPub.isLong(ods2.Tables[0].Rows[i]["HSourceInterID"]);
                    o.HSourceEntryID = ClsPub.isLong(ods2.Tables[0].Rows[i]["HSourceEntryID"]);
                    o.HSourceBillType = ods2.Tables[0].Rows[i]["HSourceBillType"].ToString().Trim();
                    o.HSourceBillNo = ods2.Tables[0].Rows[i]["HSourceBillNo"].ToString().Trim();
                    o.HRelationQty = ClsPub.isDoule(ods2.Tables[0].Rows[i]["HRelationQty"]);
                    o.HRelationMoney = ClsPub.isDoule(ods2.Tables[0].Rows[i]["HRelationMoney"]);
                    o.HCloseMan = ClsPub.isStrNull(ods2.Tables[0].Rows[i]["HCloseMan"]);
                    o.HCloseType = ClsPub.isBool(ods2.Tables[0].Rows[i]["HCloseType"]);
                    o.HEntryCloseDate = ClsPub.isDate(ods2.Tables[0].Rows[i]["HEntryCloseDate"]);
                    o.HRemark = ods2.Tables[0].Rows[i]["HRemark"].ToString().Trim();
                    //投诉结果
                    o.HBadReasonID = ClsPub.isLong(ods2.Tables[0].Rows[i]["HBadReasonID"]);
                    // Department, group and reason note are the other judgment fields of each
                    // entry, alongside the bad-reason ID read above.
                    o.HDeptID = ClsPub.isLong(ods2.Tables[0].Rows[i]["HDeptID"]);
                    o.HGroupID = ClsPub.isLong(ods2.Tables[0].Rows[i]["HGroupID"]);
                    o.HReasonNote = ClsPub.isStrNull(ods2.Tables[0].Rows[i]["HReasonNote"]);
                    this.DetailColl.Add(o);
                }
                sReturn = "显示单据成功！";
                return true;
            }
            catch (Exception ex)
            {
                // The error text is copied to sReturn before the exception is rethrown to the
                // caller.
                sReturn = ex.Message;
                throw (ex);
            }

        }
    }
}
