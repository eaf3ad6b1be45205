/*
 * Loads a repair work bill, both header and entry lines, into omodel and DetailColl. The
 * constructor points the base bill at the header table Sb_EquipRepairWorkBillMain and the single
 * entry table Sb_EquipRepairWorkBillSub, and leaves the other entry-table keys empty. ShowBill
 * reads the header for one HInterID and stops with a message when it is missing. It then rebuilds
 * DetailColl from every entry row with the same HInterID, and its sReturn argument carries a
 * status or error text back to the caller.
 */
using System;
using System.Collections.Generic;
using SQLHelper;
using Model;
using Pub_Control;
using System.Data;
using Pub_Class;
using DBUtility;

namespace DAL
{
    public class ClsSb_EquipRepairWorkBill:ClsXt_BaseBill
    {
        /// <summary>
        /// ShowBill fills this field by field on the same instance and never replaces it, so any
        /// field ShowBill does not set keeps its earlier value.
        /// </summary>
        public  Model.ClsSb_EquipRepairWorkBillMain omodel = new ClsSb_EquipRepairWorkBillMain();
        /// <summary>
        /// Entry lines of the bill currently shown, in the order the entry query returns them.
        /// </summary>
        public List<Model.ClsSb_EquipRepairWorkBillSub> DetailColl = new List<ClsSb_EquipRepairWorkBillSub>();           //分录

        public ClsSb_EquipRepairWorkBill()
        {
            MvarItemKeySub = "Sb_EquipRepairWorkBillSub";
            MvarItemKeySub2 = "";
            MvarItemKeySub3 = "";
            MvarItemKeySub4 = "";
            MvarItemKey = "Sb_EquipRepairWorkBillMain";

            MvarReportTitle = "模具维修单";
            BillType = "3793";
            HBillSubType = "3793";
        }

        /// <summary>
        /// The finalizer only drops the reference to the entry list.
        /// </summary>
        ~ClsSb_EquipRepairWorkBill()
        {
            DetailColl = null;
        }

        public override bool ShowBill(Int64 lngBillKey, ref string sReturn)
        {
            try
            {
               // The header query uses oCn from the base class. lngBillKey is a number, so it is
               // placed in the statement without quotes.
               DataSet Ds = oCn.RunProcReturn("Select * from Sb_EquipRepairWorkBillMain Where HInterID=" + lngBillKey.ToString() + "", "Sb_EquipRepairWorkBillMain");
               if (Ds.Tables[0].Rows.Count == 0)
               {
                   // Returning here leaves omodel and DetailColl as they were, still holding any
                   // earlier bill.
                   sReturn = "单据未找到！";
                   return false;
               }

               omodel.HYear = ClsPub.isLong(Ds.Tables[0].Rows[0]["HYear"]);
               omodel.HPeriod = ClsPub.isLong(Ds.Tables[0].Rows[0]["HPeriod"]);
               omodel.HBillType = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HBillType"]);
               omodel.HBillSubType = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HBillSubType"]);
               omodel.HInterID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HInterID"]);
               omodel.HDate = ClsPub.isDate(Ds.Tables[0].Rows[0]["HDate"]);
               omodel.HBillNo = Ds.Tables[0].Rows[0]["HBillNo"].ToString().Trim();
               omodel.HBillStatus = ClsPub.isInt(Ds.Tables[0].Rows[0]["HBillStatus"]);
               omodel.HCheckItemNowID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HCheckItemNowID"]);
               omodel.HCheckItemNextID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HCheckItemNextID"]);
               omodel.HCheckFlowID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HCheckFlowID"]);
               omodel.HRemark = Ds.Tables[0].Rows[0]["HRemark"].ToString().Trim();
               // The audit columns from HBackDate to HUpDater, and the close and delete dates
               // below, are kept as trimmed text. HDate and the repair dates, by contrast, go
               // through ClsPub.isDate.
               omodel.HBackDate = Ds.Tables[0].Rows[0]["HBackDate"].ToString().Trim();
               omodel.HBacker = Ds.Tables[0].Rows[0]["HBacker"].ToString().Trim();
               omodel.HCheckDate = Ds.Tables[0].Rows[0]["HCheckDate"].ToString().Trim();
               omodel.HChecker = Ds.Tables[0].Rows[0]["HChecker"].ToString().Trim();
               omodel.HMaker = Ds.Tables[0].Rows[0]["HMaker"].ToString().Trim();
               omodel.HMakeDate = Ds.Tables[0].Rows[0]["HMakeDate"].ToString().Trim();
               omodel.HUpDateDate = Ds.Tables[0].Rows[0]["HUpDateDate"].ToString().Trim();
               omodel.HUpDater = Ds.Tables[0].Rows[0]["HUpDater"].ToString().Trim();

               omodel.HCloseDate = Ds.Tables[0].Rows[0]["HCloseDate"].ToString().Trim();
               omodel.HCloseMan = Ds.Tables[0].Rows[0]["HCloseMan"].ToString().Trim();
               omodel.HCloseType = ClsPub.isBool(Ds.Tables[0].Rows[0]["HCloseType"]);
               omodel.HDeleteDate = Ds.Tables[0].Rows[0]["HDeleteDate"].ToString().Trim();
               omodel.HDeleteMan = Ds.Tables[0].Rows[0]["HDeleteMan"].ToString().Trim();

               // The header fields for equipment, staff, department, repair period, and planned
               // and actual times follow, each read from the same first row.
               omodel.HEquipID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HEquipID"]);
               omodel.HRepairID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HRepairID"]);
               omodel.HManagerID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HManagerID"]);
               omodel.HEmpID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HEmpID"]);
               omodel.HRepairBeginDate = ClsPub.isDate(Ds.Tables[0].Rows[0]["HRepairBeginDate"]);
               omodel.HRepairEndDate = ClsPub.isDate(Ds.Tables[0].Rows[0]["HRepairEndDate"]);
               omodel.HRepairContent = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HRepairContent"]);
               omodel.HCycleUnit = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HCycleUnit"]);
               omodel.HPlanTimes = ClsPub.isSingle(Ds.Tables[0].Rows[0]["HPlanTimes"]);
               omodel.HTimes = ClsPub.isSingle(Ds.Tables[0].Rows[0]["HTimes"]);
               omodel.HDeptID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HDeptID"]);
               omodel.HExplanation = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HExplanation"]);
               omodel.HInnerBillNo = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HInnerBillNo"]);

               // Entries are fetched only after a header was found, so a key with no header never
               // loads entries.
               DataSet DetailDs = oCn.RunProcReturn("Select * from Sb_EquipRepairWorkBillSub Where HInterID=" + lngBillKey.ToString() + "", "Sb_EquipRepairWorkBillSub");

               // Clearing first keeps repeated calls from stacking entries: showing a bill with 3
               // entry rows after one with 5 leaves exactly 3 in DetailColl. A header with no
               // entry rows leaves the list empty.
               DetailColl.Clear();

               for (int i = 0; i < DetailDs.Tables[0].Rows.Count; i++)
               {
                   Model.ClsSb_EquipRepairWorkBillSub DetailoModel = new ClsSb_EquipRepairWorkBillSub();
                   DetailoModel.HInterID = ClsPub.isLong(DetailDs.Tables[0].Rows[i]["HInterID"]);
                   DetailoModel.HEntryID = ClsPub.isLong(DetailDs.Tables[0].Rows[i]["HEntryID"]);
                   DetailoModel.HSourceInterID = ClsPub.isLong(DetailDs.Tables[0].Rows[i]["HSourceInterID"]);
                   DetailoModel.HSourceEntryID = ClsPub.isLong(DetailDs.Tables[0].Rows[i]["HSourceEntryID"]);
                   DetailoModel.HSourceBillType = DetailDs.Tables[0].Rows[i]["HSourceBillType"].ToString().Trim();
                   DetailoModel.HSourceBillNo = DetailDs.Tables[0].Rows[i]["HSourceBillNo"].ToString().Trim();
                   // Quantity and amount are read through ClsPub.isDoule, unlike the header's
                   // times, which use isSingle.
                   DetailoModel.HRelationQty = ClsPub.isDoule(DetailDs.Tables[0].Rows[i]["HRelationQty"]);
                   DetailoModel.HRelationMoney = ClsPub.isDoule(DetailDs.Tables[0].Rows[i]["HRelationMoney"]);

                   DetailoModel.HCloseMan = ClsPub.isStrNull(DetailDs.Tables[0].Rows[i]["HCloseMan"]);
                   DetailoModel.HCloseType = ClsPub.isBool(DetailDs.Tables[0].Rows[i]["HCloseType"]);
                   DetailoModel.HEntryCloseDate = ClsPub.isDate(DetailDs.Tables[0].Rows[i]["HEntryCloseDate"]);
                   DetailoModel.HRemark = DetailDs.Tables[0].Rows[i]["HRemark"].ToString().Trim();

                   DetailoModel.HRepairExplanation = ClsPub.isStrNull(DetailDs.Tables[0].Rows[i]["HRepairExplanation"]);
                   DetailoModel.HRepairID = ClsPub.isLong(DetailDs.Tables[0].Rows[i]["HRepairID"]);
                   DetailoModel.HEmpID = ClsPub.isLong(DetailDs.Tables[0].Rows[i]["HEmpID"]);

                   DetailColl.Add(DetailoModel);
               }
               
               
               // Success is reported through sReturn as well as through the return value.
               sReturn = "显示单据成功！";
               return true;
            }
            catch (Exception ex)
            {
                // The message is stored in sReturn before the exception is rethrown, so a caller
                // that catches it can still read the text.
                sReturn = ex.Message;
                throw ex;
            }
        }
    }
}
