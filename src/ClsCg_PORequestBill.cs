/*
 * Loads one purchase request bill by its internal id into memory: the header row fills the public
 * omodel and each detail row becomes one entry in DetailColl. The constructor sets the header and
 * detail table names that ShowBill concatenates into its two queries. ShowBill reads the header
 * first and stops with false if it is missing. Otherwise it reads every detail row with the same
 * HInterID. Callers read omodel and DetailColl after ShowBill returns true. On an exception the
 * message goes into sReturn and the exception is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using DBUtility;
using Pub_Class;
using Model;
using SQLHelper;

namespace DAL
{
    /// <summary>
    /// 采购申请单
    /// </summary>
    public class ClsCg_PORequestBill : ClsXt_BaseBill
    {
        /// <summary>
        /// Header of the last bill loaded by ShowBill; the same instance is reused, so each load
        /// overwrites its fields instead of creating a new object.
        /// </summary>
        public ClsCg_PORequestBillMain omodel = new ClsCg_PORequestBillMain();
        /// <summary>
        /// Detail lines of the last loaded bill, one entry per detail-table row, rebuilt on each
        /// successful ShowBill.
        /// </summary>
        public List<Model.ClsCg_PORequestBillSub> DetailColl = new List<Model.ClsCg_PORequestBillSub>();
        public ClsCg_PORequestBill()
            : base()
        {
            // These names are concatenated straight into the ShowBill queries. MvarItemKey names
            // the header table and MvarItemKeySub the detail table, while the other three detail
            // keys stay empty.
            MvarItemKeySub = "Cg_PORequestBillSub";
            MvarItemKeySub2 = "";
            MvarItemKeySub3 = "";
            MvarItemKeySub4 = "";
            MvarItemKey = "Cg_PORequestBillMain";
            MvarReportTitle = "采购申请单";

            //单据类型
            BillType = "1101";
            HBillSubType = "1101";
        }

        ~ClsCg_PORequestBill()
        {
            DetailColl = null;
        }

        /// <summary>
        /// 显示单据
        /// </summary>
        /// <param name="lngBillKey"></param>
        /// <param name="sReturn"></param>
        /// <returns></returns>
        public override bool ShowBill(long lngBillKey, ref string sReturn)
        {
            try
            {
                DataSet oDs;
                // For lngBillKey 1005 this sends "Select * from Cg_PORequestBillMain Where
                // HInterID=1005"; the second argument names the table in the returned DataSet.
                oDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HInterID=" + lngBillKey.ToString(), "Cg_PORequestBillMain");
                // With no header row the method returns false with a not-found message, and omodel
                // and DetailColl keep whatever the previous load put there.
                if (oDs.Tables[0].Rows.Count == 0)
                {
                    sReturn = "单据未找到！";
                    return false;
                }

                // Only the first row is read, since HInterID selects a single bill header.
                DataRow oRow = oDs.Tables[0].Rows[0];
                omodel.HYear = ClsPub.isLong(oRow["HYear"]);
                omodel.HPeriod = ClsPub.isLong(oRow["HPeriod"]);
                omodel.HBillType = ClsPub.isStrNull(oRow["HBillType"]);
                omodel.HBillSubType = ClsPub.isStrNull(oRow["HBillSubType"]);
                omodel.HInterID = ClsPub.isLong(oRow["HInterID"]);
                omodel.HDate = ClsPub.isDate(oRow["HDate"]);
                omodel.HBillNo = oRow["HBillNo"].ToString().Trim();
                omodel.HBillStatus = ClsPub.isInt(oRow["HBillStatus"]);
                omodel.HCheckItemNowID = ClsPub.isLong(oRow["HCheckItemNowID"]);
                omodel.HCheckItemNextID = ClsPub.isLong(oRow["HCheckItemNextID"]);
                omodel.HCheckFlowID = ClsPub.isLong(oRow["HCheckFlowID"]);
                omodel.HRemark = oRow["HRemark"].ToString().Trim();
                // Audit dates and user names are kept as trimmed strings, so a NULL column becomes
                // an empty string because DBNull's ToString returns "".
                omodel.HBackDate = oRow["HBackDate"].ToString().Trim();
                omodel.HBacker = oRow["HBacker"].ToString().Trim();
                omodel.HCheckDate = oRow["HCheckDate"].ToString().Trim();
                omodel.HChecker = oRow["HChecker"].ToString().Trim();
                omodel.HMaker = oRow["HMaker"].ToString().Trim();
                omodel.HMakeDate = oRow["HMakeDate"].ToString().Trim();
                omodel.HUpDateDate = oRow["HUpDateDate"].ToString().Trim();
                omodel.HUpDater = oRow["HUpDater"].ToString().Trim();
                omodel.HCloseDate = oRow["HCloseDate"].ToString().Trim();
                omodel.HCloseMan = oRow["HCloseMan"].ToString().Trim();
                omodel.HCloseType = ClsPub.isBool(oRow["HCloseType"]);
                omodel.HDeleteDate = oRow["HDeleteDate"].ToString().Trim();
                omodel.HDeleteMan = oRow["HDeleteMan"].ToString().Trim();

                omodel.HEmpID = ClsPub.isLong(oRow["HEmpID"]);
                omodel.HDeptID = ClsPub.isLong(oRow["HDeptID"]);
                omodel.HUse = ClsPub.isStrNull(oRow["HUse"]);
                omodel.HExplanation = ClsPub.isStrNull(oRow["HExplanation"]);
                omodel.HInnerBillNo = ClsPub.isStrNull(oRow["HInnerBillNo"]);

                DataSet oDs2;
                // Detail rows share the header's HInterID. The query has no ORDER BY, so
                // DetailColl follows whatever order the database returns.
                oDs2 = oCn.RunProcReturn("Select * from " + MvarItemKeySub + " Where HInterID=" + lngBillKey.ToString(), "Cg_PORequestBillSub");

                // Clearing first keeps the lines of an earlier bill out of the list; a bill with
                // no detail rows still succeeds with an empty list.
                DetailColl.Clear();
                Model.ClsCg_PORequestBillSub oD;
                foreach (DataRow oSubRow in oDs2.Tables[0].Rows)
                {
                    oD = new Model.ClsCg_PORequestBillSub();
                    oD.HInterID = ClsPub.isLong(oSubRow["HInterID"]);
                    oD.HEntryID = ClsPub.isLong(oSubRow["HEntryID"]);
                    oD.HSourceInterID = ClsPub.isLong(oSubRow["HSourceInterID"]);
                    oD.HSourceEntryID = ClsPub.isLong(oSubRow["HSourceEntryID"]);
                    oD.HSourceBillType = oSubRow["HSourceBillType"].ToString().Trim();
                    oD.HSourceBillNo = oSubRow["HSourceBillNo"].ToString().Trim();
                    oD.HRelationQty = ClsPub.isDoule(oSubRow["HRelationQty"]);
                    oD.HRelationMoney = ClsPub.isDoule(oSubRow["HRelationMoney"]);
                    oD.HCloseMan = ClsPub.isStrNull(oSubRow["HCloseMan"]);
                    oD.HCloseType = ClsPub.isBool(oSubRow["HCloseType"]);
                    oD.HEntryCloseDate = ClsPub.isDate(oSubRow["HEntryCloseDate"]);
                    oD.HRemark = oSubRow["HRemark"].ToString().Trim();
                    oD.HMaterID = ClsPub.isLong(oSubRow["HMaterID"]);
                    oD.HUnitID = ClsPub.isLong(oSubRow["HUnitID"]);
                    oD.HQty = ClsPub.isDoule(oSubRow["HQty"]);
                    oD.HDate = ClsPub.isDate(oSubRow["HDate"]);
                    oD.HSeOrderInterID = ClsPub.isLong(oSubRow["HSeOrderInterID"]);
                    oD.HSeOrderEntryID = ClsPub.isLong(oSubRow["HSeOrderEntryID"]);
                    oD.HSeOrderBillNo = ClsPub.isStrNull(oSubRow["HSeOrderBillNo"]);
                    DetailColl.Add(oD);
                }

                sReturn = "显示单据成功！";
                return true;
            }
            catch (Exception ex)
            {
                // The message is stored before the rethrow, so a caller that catches the exception
                // can still read it through the ref string.
                sReturn = ex.Message;
                throw ex;
            }
        }
    }
}
