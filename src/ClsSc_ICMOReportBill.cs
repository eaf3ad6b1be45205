/*
 * Loads one production report bill by its internal id: the header row fills the public omodel and
 * each detail row becomes one entry in DetailColl. The constructor sets the header and detail
 * table names that ShowBill concatenates into its queries. ShowBill reads the header first and
 * returns false if it is missing. Otherwise it copies the header fields, including department,
 * employee and group, then reads every detail row with the same HInterID. Each detail row carries
 * worker, material, unit, quantity and link fields. Callers read omodel and DetailColl after
 * ShowBill returns true. Exceptions put their message in sReturn and are rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;

using DBUtility;
using Pub_Class;
using Pub_Control;
using Model;
using SQLHelper;

namespace DAL
{
    /// <summary>
    /// 汇报单
    /// </summary>
    public class ClsSc_ICMOReportBill : ClsXt_BaseBill
    {
        /// <summary>
        /// Header of the last loaded bill; the same instance is reused, so each load overwrites its
        /// fields.
        /// </summary>
        public ClsSc_ICMOReportBillMain omodel = new ClsSc_ICMOReportBillMain();
        /// <summary>
        /// Detail lines of the last loaded bill, rebuilt by each successful ShowBill.
        /// </summary>
        public List<Model.ClsSc_ICMOReportBillSub> DetailColl = new List<Model.ClsSc_ICMOReportBillSub>();
        public ClsSc_ICMOReportBill()
            : base()
        {
            // MvarItemKey and MvarItemKeySub are concatenated into the ShowBill queries, while the
            // other three detail keys stay empty.
            MvarItemKeySub = "Sc_ICMOReportBillSub";
            MvarItemKeySub2 = "";
            MvarItemKeySub3 = "";
            MvarItemKeySub4 = "";
            MvarItemKey = "Sc_ICMOReportBillMain";
            MvarReportTitle = "生产汇报单";

            //单据类型
            BillType = "3711";
            HBillSubType = "3711";
        }

        /// <summary>
        /// The finalizer only drops the DetailColl reference when the object is collected.
        /// </summary>
        ~ClsSc_ICMOReportBill()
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
                // For lngBillKey 2001 this sends "Select * from Sc_ICMOReportBillMain Where
                // HInterID=2001".
                oDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HInterID=" + lngBillKey.ToString(), "Sc_ICMOReportBillMain");
                // With no header row the method returns false, and omodel and DetailColl keep the
                // previous bill's data.
                if (oDs.Tables[0].Rows.Count == 0)
                {
                    sReturn = "单据未找到！";
                    return false;
                }

                // Every header field reads Rows[0], so only the first matching row is used.
                omodel.HInterID = ClsPub.isLong(oDs.Tables[0].Rows[0]["HInterID"]);
                omodel.HBillNo = oDs.Tables[0].Rows[0]["HBillNo"].ToString().Trim();
                omodel.HDate = ClsPub.isDate(oDs.Tables[0].Rows[0]["HDate"]);
                omodel.HYear = ClsPub.isLong(oDs.Tables[0].Rows[0]["HYear"]);
                omodel.HPeriod = ClsPub.isLong(oDs.Tables[0].Rows[0]["HPeriod"]);
                omodel.HCheckItemNowID = ClsPub.isLong(oDs.Tables[0].Rows[0]["HCheckItemNowID"]);
                omodel.HCheckItemNextID = ClsPub.isLong(oDs.Tables[0].Rows[0]["HCheckItemNextID"]);
                omodel.HCheckFlowID = ClsPub.isLong(oDs.Tables[0].Rows[0]["HCheckFlowID"]);
                omodel.HRemark = oDs.Tables[0].Rows[0]["HRemark"].ToString().Trim();

                omodel.HBillStatus = ClsPub.isInt(oDs.Tables[0].Rows[0]["HBillStatus"]);
                omodel.HBillType = ClsPub.isStrNull(oDs.Tables[0].Rows[0]["HBillType"]);
                omodel.HBillSubType = ClsPub.isStrNull(oDs.Tables[0].Rows[0]["HBillSubType"]);
                omodel.HMaker = oDs.Tables[0].Rows[0]["HMaker"].ToString().Trim();
                // Make, update, audit, close and delete stamps stay trimmed strings, so a NULL
                // column gives an empty string rather than a date.
                omodel.HMakeDate = oDs.Tables[0].Rows[0]["HMakeDate"].ToString().Trim();
                omodel.HUpDateDate = oDs.Tables[0].Rows[0]["HUpDateDate"].ToString().Trim();
                omodel.HUpDater = oDs.Tables[0].Rows[0]["HUpDater"].ToString().Trim();
                omodel.HBackDate = oDs.Tables[0].Rows[0]["HBackDate"].ToString().Trim();
                omodel.HBacker = oDs.Tables[0].Rows[0]["HBacker"].ToString().Trim();
                omodel.HCheckDate = oDs.Tables[0].Rows[0]["HCheckDate"].ToString().Trim();
                omodel.HChecker = oDs.Tables[0].Rows[0]["HChecker"].ToString().Trim();
                omodel.HCloseDate = oDs.Tables[0].Rows[0]["HCloseDate"].ToString().Trim();
                omodel.HCloseMan = oDs.Tables[0].Rows[0]["HCloseMan"].ToString().Trim();
                omodel.HDeleteDate = oDs.Tables[0].Rows[0]["HDeleteDate"].ToString().Trim();
                omodel.HDeleteMan = oDs.Tables[0].Rows[0]["HDeleteMan"].ToString().Trim();

                // Department and employee are stored both as ID and as number, each copied as
                // read, with no check that the two agree.
                omodel.HDeptID = ClsPub.isLong(oDs.Tables[0].Rows[0]["HDeptID"]);
                omodel.HDeptNumber = ClsPub.isStrNull(oDs.Tables[0].Rows[0]["HDeptNumber"]);

                omodel.HEmpID = ClsPub.isLong(oDs.Tables[0].Rows[0]["HEmpID"]);
                omodel.HEmpNumber = ClsPub.isStrNull(oDs.Tables[0].Rows[0]["HEmpNumber"]);
                omodel.HGroupID = ClsPub.isLong(oDs.Tables[0].Rows[0]["HGroupID"]);

                DataSet oDs2;
                // Detail rows share the header's HInterID and come back in database order, since
                // there is no ORDER BY.
                oDs2 = oCn.RunProcReturn("Select * from " + MvarItemKeySub + " Where HInterID=" + lngBillKey.ToString(), "Sc_ICMOReportBillSub");

                // Clearing first keeps an earlier bill's lines out of the list; with zero detail
                // rows the loop never runs and the method still returns true.
                DetailColl.Clear();
                Model.ClsSc_ICMOReportBillSub oD;
                for (int I = 0; I < oDs2.Tables[0].Rows.Count; I++)
                {
                    oD = new Model.ClsSc_ICMOReportBillSub();
                    oD.HInterID = ClsPub.isLong(oDs2.Tables[0].Rows[I]["HInterID"]);
                    oD.HEntryID = ClsPub.isLong(oDs2.Tables[0].Rows[I]["HEntryID"]);
                    oD.HSourceInterID = ClsPub.isLong(oDs2.Tables[0].Rows[I]["HSourceInterID"]);
                    oD.HSourceEntryID = ClsPub.isLong(oDs2.Tables[0].Rows[I]["HSourceEntryID"]);
                    oD.HSourceBillType = oDs2.Tables[0].Rows[I]["HSourceBillType"].ToString().Trim();
                    oD.HSourceBillNo = oDs2.Tables[0].Rows[I]["HSourceBillNo"].ToString().Trim();
                    oD.HRelationQty = ClsPub.isDoule(oDs2.Tables[0].Rows[I]["HRelationQty"]);
                    oD.HRelationMoney = ClsPub.isDoule(oDs2.Tables[0].Rows[I]["HRelationMoney"]);
                    oD.HCloseMan = ClsPub.isStrNull(oDs2.Tables[0].Rows[I]["HCloseMan"]);
                    oD.HCloseType = ClsPub.isBool(oDs2.Tables[0].Rows[I]["HCloseType"]);
                    oD.HEntryCloseDate = ClsPub.isDate(oDs2.Tables[0].Rows[I]["HEntryCloseDate"]);
                    oD.HRemark = oDs2.Tables[0].Rows[I]["HRemark"].ToString().Trim();
                    oD.HWorkerID = ClsPub.isLong(oDs2.Tables[0].Rows[I]["HWorkerID"]);
                    oD.HWorkerNumber = oDs2.Tables[0].Rows[I]["HWorkerNumber"].ToString().Trim();
                    oD.HSourceID = ClsPub.isLong(oDs2.Tables[0].Rows[I]["HSourceID"]);
                    oD.HMaterID = ClsPub.isLong(oDs2.Tables[0].Rows[I]["HMaterID"]);
                    oD.HMaterNumber = oDs2.Tables[0].Rows[I]["HMaterNumber"].ToString().Trim();
                    oD.HUnitID = ClsPub.isLong(oDs2.Tables[0].Rows[I]["HUnitID"]);
                    oD.HUnitNumber = oDs2.Tables[0].Rows[I]["HUnitNumber"].ToString().Trim();
                    // HTimes is read in single precision while the quantity columns go through
                    // isDoule.
                    oD.HTimes = ClsPub.isSingle(oDs2.Tables[0].Rows[I]["HTimes"]);
                    oD.HQty = ClsPub.isDoule(oDs2.Tables[0].Rows[I]["HQty"]);
                    // HQty, HQtyMust, HBadCount and HWasterQty are each copied as stored; nothing
                    // here derives one from another.
                    oD.HQtyMust = ClsPub.isDoule(oDs2.Tables[0].Rows[I]["HQtyMust"]);
                    oD.HBadCount = ClsPub.isDoule(oDs2.Tables[0].Rows[I]["HBadCount"]);
                    oD.HWasterQty = ClsPub.isDoule(oDs2.Tables[0].Rows[I]["HWasterQty"]);
                    // The HSeOrder and HICMO link fields are copied as stored, with no lookup
                    // against the bills they name.
                    oD.HSeOrderInterID = ClsPub.isLong(oDs2.Tables[0].Rows[I]["HSeOrderInterID"]);
                    oD.HSeOrderEntryID = ClsPub.isLong(oDs2.Tables[0].Rows[I]["HSeOrderEntryID"]);
                    oD.HSeOrderBillNo = oDs2.Tables[0].Rows[I]["HSeOrderBillNo"].ToString().Trim();
                    oD.HICMOInterID = ClsPub.isLong(oDs2.Tables[0].Rows[I]["HICMOInterID"]);
                    oD.HICMOBillNo = oDs2.Tables[0].Rows[I]["HICMOBillNo"].ToString().Trim();
                    DetailColl.Add(oD);
                }

                sReturn = "显示单据成功！";
                return true;
            }
            catch (Exception ex)
            {
                // The message is set before the rethrow, so a caller that catches the exception
                // can still read it.
                sReturn = ex.Message;
                throw ex;
            }
        }
    }
}
