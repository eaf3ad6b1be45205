/*
 * Loads one purchase order by its internal id: the header row from Cg_POOrderBillMain goes into
 * omodel, and every matching row of Cg_POOrderBillSub goes into DetailColl. The constructor sets
 * the table keys, report title and bill type codes that the inherited bill routines work with.
 * ShowBill is the only loader here, and callers should read omodel and DetailColl only after it
 * returns true. When the header is not found, nothing is overwritten, so both fields still hold
 * whatever was loaded before.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DBUtility;
using SQLHelper;
using Pub_Class;
using Model;

namespace DAL
{
    public class ClsCg_POOrderBill : DBUtility.ClsXt_BaseBill
    {
     
        /// <summary>
        /// Header of the current bill. The same instance is reused across ShowBill calls, and its
        /// fields are overwritten in place rather than replaced by a new object.
        /// </summary>
        public Model.ClsCg_POOrderBillMain omodel = new Model.ClsCg_POOrderBillMain();
        /// <summary>
        /// Lines of the current bill, refilled by ShowBill in the order the query returns them; the
        /// query has no ORDER BY, so no HEntryID order is imposed.
        /// </summary>
        public List<Model.ClsCg_POOrderBillSub> DetailColl = new List<Model.ClsCg_POOrderBillSub>();
        /// <summary>
        /// ShowBill neither reads nor fills this list, so it keeps whatever a caller puts in it.
        /// </summary>
        public List<Model.ClsCg_POOrderBillSub> DetailColl_Source = new List<Model.ClsCg_POOrderBillSub>();
        public ClsCg_POOrderBill()
        {
            // MvarItemKey and MvarItemKeySub name the header and line tables; the other sub keys
            // are left empty.
            MvarItemKeySub = "Cg_POOrderBillSub";
            MvarItemKeySub2 = "";
            MvarItemKeySub3 = "";
            MvarItemKeySub4 = "";
            MvarItemKey = "Cg_POOrderBillMain";
            MvarReportTitle = "采购订单";
            // BillType and HBillSubType carry the same code for this bill.
            BillType = "1102";
            HBillSubType = "1102";
        }
        ~ClsCg_POOrderBill()
        {
            // The finalizer only drops the reference to the line list.
            DetailColl = null;
        } 
        /// <summary>
        /// 显示单据内容
        /// </summary>
        /// <param name="lngBillKey">单据号码</param>
        /// <param name="sReturn">返回信息</param>
        /// <returns></returns>
        public override bool ShowBill(long lngBillKey,ref string sReturn)
        {
            try
            {
            // The key is a long formatted into the SQL, so the statement is always a numeric
            // comparison, even for a negative key; zero or an unknown key simply returns no rows.
            DataSet DS = oCn.RunProcReturn("Select * from Cg_POOrderBillMain Where HInterID=" + lngBillKey.ToString(), "Cg_POOrderBillMain");
            // No header row means no bill: return false with a message before either omodel or
            // DetailColl is changed.
            if (DS.Tables[0].Rows.Count == 0)
            {
                sReturn = "单据未找到！";
                return false;
            }
            // Only the first returned row is read.
            omodel.HYear = ClsPub.isLong(DS.Tables[0].Rows[0]["HYear"]);
            omodel.HPeriod = ClsPub.isLong(DS.Tables[0].Rows[0]["HPeriod"]);
            omodel.HBillType = ClsPub.isStrNull(DS.Tables[0].Rows[0]["HBillType"]);
            omodel.HBillSubType = ClsPub.isStrNull(DS.Tables[0].Rows[0]["HBillSubType"]);
            omodel.HInterID = ClsPub.isLong(DS.Tables[0].Rows[0]["HInterID"]);
            omodel.HDate = ClsPub.isDate(DS.Tables[0].Rows[0]["HDate"]);
            // Columns read with ToString().Trim() become an empty string for a database NULL,
            // because DBNull.ToString returns an empty string.
            omodel.HBillNo = DS.Tables[0].Rows[0]["HBillNo"].ToString().Trim();
            omodel.HBillStatus = ClsPub.isInt(DS.Tables[0].Rows[0]["HBillStatus"]);
            omodel.HCheckItemNowID = ClsPub.isLong(DS.Tables[0].Rows[0]["HCheckItemNowID"]);
            omodel.HCheckItemNextID = ClsPub.isLong(DS.Tables[0].Rows[0]["HCheckItemNextID"]);
            omodel.HCheckFlowID = ClsPub.isLong(DS.Tables[0].Rows[0]["HCheckFlowID"]);
            omodel.HRemark = DS.Tables[0].Rows[0]["HRemark"].ToString().Trim();
            // The audit dates from HBackDate through HDeleteDate stay as text, while HDate goes
            // through isDate.
            omodel.HBackDate = DS.Tables[0].Rows[0]["HBackDate"].ToString().Trim();
            omodel.HBacker = DS.Tables[0].Rows[0]["HBacker"].ToString().Trim();
            omodel.HCheckDate = DS.Tables[0].Rows[0]["HCheckDate"].ToString().Trim();
            omodel.HChecker = DS.Tables[0].Rows[0]["HChecker"].ToString().Trim();
            omodel.HMaker = DS.Tables[0].Rows[0]["HMaker"].ToString().Trim();
            omodel.HMakeDate = DS.Tables[0].Rows[0]["HMakeDate"].ToString().Trim();
            omodel.HUpDateDate = DS.Tables[0].Rows[0]["HUpDateDate"].ToString().Trim();
            omodel.HUpDater = DS.Tables[0].Rows[0]["HUpDater"].ToString().Trim();
            omodel.HCloseDate = DS.Tables[0].Rows[0]["HCloseDate"].ToString().Trim();
            omodel.HCloseMan = DS.Tables[0].Rows[0]["HCloseMan"].ToString().Trim();
            omodel.HCloseType = ClsPub.isBool(DS.Tables[0].Rows[0]["HCloseType"]);
            omodel.HDeleteDate = DS.Tables[0].Rows[0]["HDeleteDate"].ToString().Trim();
            omodel.HDeleteMan = DS.Tables[0].Rows[0]["HDeleteMan"].ToString().Trim();
                    omodel.HAddress = ClsPub.isStrNull(DS.Tables[0].Rows[0]["HAddress"]);
            omodel.HSSID = ClsPub.isLong(DS.Tables[0].Rows[0]["HSSID"]);
            omodel.HPSStyleID = ClsPub.isLong(DS.Tables[0].Rows[0]["HPSStyleID"]);
            omodel.HSupID = ClsPub.isLong(DS.Tables[0].Rows[0]["HSupID"]);
            omodel.HCurID = ClsPub.isLong(DS.Tables[0].Rows[0]["HCurID"]);
            omodel.HExRate = ClsPub.isSingle(DS.Tables[0].Rows[0]["HExRate"]);
            omodel.HEmpID = ClsPub.isLong(DS.Tables[0].Rows[0]["HEmpID"]);
            omodel.HMangerID = ClsPub.isLong(DS.Tables[0].Rows[0]["HMangerID"]);
            omodel.HDeptID = ClsPub.isLong(DS.Tables[0].Rows[0]["HDeptID"]);
                    omodel.HExplanation = ClsPub.isStrNull(DS.Tables[0].Rows[0]["HExplanation"]);
                    omodel.HInnerBillNo = ClsPub.isStrNull(DS.Tables[0].Rows[0]["HInnerBillNo"]);

            // Lines are fetched with the same key only after the header was found, so a header
            // without lines loads with an empty DetailColl.
            DataSet DSSub = oCn.RunProcReturn("Select * from Cg_POOrderBillSub Where HInterID=" + lngBillKey.ToString(), "Cg_POOrderBillSub");
            // Clearing first keeps lines from a previously shown bill out of the list.
            DetailColl.Clear();
            for (int i = 0; i < DSSub.Tables[0].Rows.Count; i++)
            {
                Model.ClsCg_POOrderBillSub oM = new Model.ClsCg_POOrderBillSub();
                        oM.HInterID = ClsPub.isLong(DSSub.Tables[0].Rows[i]["HInterID"]);
                        oM.HEntryID = ClsPub.isLong(DSSub.Tables[0].Rows[i]["HEntryID"]);
                        // The source ids and HSourceQty are kept as strings via isStrNull, unlike
                        // HMaterID and HUnitID, which are read as longs.
                        oM.HSourceInterID = ClsPub.isStrNull(DSSub.Tables[0].Rows[i]["HSourceInterID"]);
                        oM.HSourceEntryID = ClsPub.isStrNull(DSSub.Tables[0].Rows[i]["HSourceEntryID"]);
                        oM.HSourceBillType = DSSub.Tables[0].Rows[i]["HSourceBillType"].ToString().Trim();
                        oM.HSourceBillNo = DSSub.Tables[0].Rows[i]["HSourceBillNo"].ToString().Trim();
                        oM.HRelationQty = ClsPub.isDoule(DSSub.Tables[0].Rows[i]["HRelationQty"]);
                        oM.HRelationMoney = ClsPub.isDoule(DSSub.Tables[0].Rows[i]["HRelationMoney"]);
                        oM.HCloseMan = ClsPub.isStrNull(DSSub.Tables[0].Rows[i]["HCloseMan"]);
                        oM.HCloseType = ClsPub.isBool(DSSub.Tables[0].Rows[i]["HCloseType"]);
                        oM.HEntryCloseDate = ClsPub.isDate(DSSub.Tables[0].Rows[i]["HEntryCloseDate"]);
                        oM.HRemark = DSSub.Tables[0].Rows[i]["HRemark"].ToString().Trim();
                        oM.HMaterID = ClsPub.isLong(DSSub.Tables[0].Rows[i]["HMaterID"]);
                        oM.HUnitID = ClsPub.isLong(DSSub.Tables[0].Rows[i]["HUnitID"]);
                        oM.HQty = ClsPub.isDoule(DSSub.Tables[0].Rows[i]["HQty"]);
                        oM.HPrice = ClsPub.isDoule(DSSub.Tables[0].Rows[i]["HPrice"]);
                        oM.HMoney = ClsPub.isDoule(DSSub.Tables[0].Rows[i]["HMoney"]);
                        oM.HTaxRate = ClsPub.isSingle(DSSub.Tables[0].Rows[i]["HTaxRate"]);
                        oM.HTaxMoney = ClsPub.isDoule(DSSub.Tables[0].Rows[i]["HTaxMoney"]);
                        oM.HlineTotal = ClsPub.isDoule(DSSub.Tables[0].Rows[i]["HlineTotal"]);
                        oM.HlineTotalBB = ClsPub.isDoule(DSSub.Tables[0].Rows[i]["HlineTotalBB"]);
                        oM.HDate = ClsPub.isDate(DSSub.Tables[0].Rows[i]["HDate"]);
                    oM.HSourceQty = ClsPub.isStrNull(DSSub.Tables[0].Rows[i]["HSourceQty"]);

                DetailColl.Add(oM);
            }
            sReturn = "显示单据成功！";
            return true;
            }
            catch (System.Exception ex)
            {
                // The message goes into sReturn before the rethrow, so the caller receives both.
                // omodel may already be partly overwritten at that point.
                sReturn = ex.Message;
                throw ex;
            }
        }
    }
} 
