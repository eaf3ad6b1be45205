/*
 * Handles sales opportunity bills. ShowBill reads one Crm_SellChanceBillMain row by HInterID into
 * omodel, and CheckBill_Status rewrites that row's HChanceStatus text. ProcessPlanBill_Add gets a
 * new internal ID and bill number for code 4011 from ClsPub. It then runs
 * h_p_Crm_SellChanceChangeBill_Add inside a transaction and commits only when the procedure
 * answers with code 9. DetailColl is declared, but ShowBill here fills only the header.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model;
using Pub_Class;

namespace DAL
{
    public class ClsCrm_SellChanceBill : DBUtility.ClsXt_BaseBill
    {
        public ClsCrm_SellChanceBillMain omodel = new ClsCrm_SellChanceBillMain();
        public List<ClsCrm_SellChanceBillSub> DetailColl = new List<ClsCrm_SellChanceBillSub>();
        /// <summary>
        /// Registers the main and sub table names and the report title, and sets the bill type to
        /// 4001. HBillSubType is not set here.
        /// </summary>
        public ClsCrm_SellChanceBill()
        {
            MvarItemKeySub = "Crm_SellChanceBillSub";
            MvarItemKeySub2 = "";
            MvarItemKeySub3 = "";
            MvarItemKeySub4 = "";
            MvarItemKey = "Crm_SellChanceBillMain";
            MvarReportTitle = "销售机会";
            BillType = "4001";
        }

        /// <summary>
        /// Drops the reference to the entry list when the object is finalized.
        /// </summary>
        ~ClsCrm_SellChanceBill()
        {
            DetailColl = null;
        }

        /// <summary>
        /// Null becomes an empty string and each single quote is doubled, so a status it's is
        /// written as it''s inside the literal.
        /// </summary>
        private static string SqlText(string s)
        {
            return s == null ? "" : s.Replace("'", "''");
        }

        /// <summary>
        /// Returns false with the not-found text when no row matches the numeric key. Otherwise it
        /// copies the row into omodel and returns true.
        /// </summary>
        public override bool ShowBill(long lngBillKey, ref string sReturn)
        {
            try
            {
                DataSet ods = oCn.RunProcReturn("Select * from Crm_SellChanceBillMain Where HInterID=" + lngBillKey.ToString(), "Crm_SellChanceBillMain");
                if (ods.Tables[0].Rows.Count == 0)
                {
                    sReturn = "单据未找到！";
                    return false;
                }
                // Every value comes from the first returned row. A column missing from the table
                // raises an exception, which the catch below records and rethrows.
                this.omodel.HInterID = ClsPub.isLong(ods.Tables[0].Rows[0]["HInterID"]);
                this.omodel.HBillNo = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HBillNo"]);
                this.omodel.HDate = ClsPub.isDate(ods.Tables[0].Rows[0]["HDate"]);
                this.omodel.HYear = ClsPub.isLong(ods.Tables[0].Rows[0]["HYear"]);
                this.omodel.HPeriod = ClsPub.isLong(ods.Tables[0].Rows[0]["HPeriod"]);
                this.omodel.HRemark = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HRemark"]);
                this.omodel.HManager = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HManager"]);
                this.omodel.HCusID = ClsPub.isLong(ods.Tables[0].Rows[0]["HCusID"]);
                this.omodel.HLinkManID = ClsPub.isLong(ods.Tables[0].Rows[0]["HLinkManID"]);
                this.omodel.HChanceName = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HChanceName"]);
                this.omodel.HEndDate = ClsPub.isDate(ods.Tables[0].Rows[0]["HEndDate"]);
                this.omodel.HChanceType = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HChanceType"]);
                this.omodel.HOldOperation = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HOldOperation"]);
                this.omodel.HNewOperation = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HNewOperation"]);
                this.omodel.HNext = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HNext"]);
                this.omodel.HChanceStatus = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HChanceStatus"]);
                this.omodel.HCusFrom = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HCusFrom"]);
                this.omodel.HSellStatus = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HSellStatus"]);
                // Here the source IDs are read as strings, not as numbers.
                this.omodel.HSourceInterID = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HSourceInterID"]);
                this.omodel.HSourceEntryID = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HSourceEntryID"]);
                this.omodel.HSumMoney = ClsPub.isDoule(ods.Tables[0].Rows[0]["HSumMoney"]);
                this.omodel.HFeasibility = ClsPub.isDoule(ods.Tables[0].Rows[0]["HFeasibility"]);
                // Maker, updater, checker, closer and deleter fields and their dates are kept as
                // trimmed text.
                this.omodel.HMaker = ods.Tables[0].Rows[0]["HMaker"].ToString().Trim();
                this.omodel.HMakeDate = ods.Tables[0].Rows[0]["HMakeDate"].ToString().Trim();
                this.omodel.HUpDateDate = ods.Tables[0].Rows[0]["HUpDateDate"].ToString().Trim();
                this.omodel.HUpDater = ods.Tables[0].Rows[0]["HUpDater"].ToString().Trim();
                this.omodel.HBackDate = ods.Tables[0].Rows[0]["HBackDate"].ToString().Trim();
                this.omodel.HBacker = ods.Tables[0].Rows[0]["HBacker"].ToString().Trim();
                this.omodel.HCheckDate = ods.Tables[0].Rows[0]["HCheckDate"].ToString().Trim();
                this.omodel.HChecker = ods.Tables[0].Rows[0]["HChecker"].ToString().Trim();
                this.omodel.HCloseDate = ods.Tables[0].Rows[0]["HCloseDate"].ToString().Trim();
                this.omodel.HCloseMan = ods.Tables[0].Rows[0]["HCloseMan"].ToString().Trim();
                this.omodel.HDeleteDate = ods.Tables[0].Rows[0]["HDeleteDate"].ToString().Trim();
                this.omodel.HDeleteMan = ods.Tables[0].Rows[0]["HDeleteMan"].ToString().Trim();
                // HCusName is read from the same main-table row as the other header fields.
                this.omodel.HCusName = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HCusName"]);
                sReturn = "显示单据成功！";
                return true;
            }
            catch (Exception ex)
            {
                sReturn = ex.Message;
                throw (ex);
            }

        }

        /// <summary>
        /// Writes the given text into HChanceStatus for the row with this HInterID. It uses no
        /// transaction and does not check the row count. Success clears sReturn.
        /// </summary>
        public bool CheckBill_Status(long lngBillKey, string HStatus, ref string sReturn)
        {
            try
            {
                oCn.RunProc(" Update Crm_SellChanceBillMain set HChanceStatus='" + SqlText(HStatus) + "' Where HInterID=" + lngBillKey.ToString());
                sReturn = "";
                return true;
            }
            catch (Exception ex)
            {
                sReturn = ex.Message;
                throw (ex);
            }
        }

        public bool ProcessPlanBill_Add(string HICMOID, ref string sReturn)
        {
            DataSet ods = null;
            try
            {
                // The ID and the bill number are obtained before the transaction starts.
                // ClsPub.sExeReturnInfo is passed by reference to both calls.
                long HInterID = ClsPub.CreateBillID("4011", ref ClsPub.sExeReturnInfo);
                string HBillNo = ClsPub.CreateBillCode("4011", ref ClsPub.sExeReturnInfo, true);
                oCn.BeginTran();
                // Passes, in order, HICMOID through SqlText, the new ID unquoted, the new bill
                // number and the current user.
                ods = oCn.RunProcReturn("exec h_p_Crm_SellChanceChangeBill_Add '" + SqlText(HICMOID.ToString()) + "'," + HInterID.ToString() + ",'" + SqlText(HBillNo) + "','" + SqlText(ClsPub.CurUserName) + "'", "h_p_Crm_SellChanceChangeBill_Add");
                // An empty answer rolls back and returns false without setting sReturn, so the
                // caller keeps whatever text it passed in.
                if (ods == null || ods.Tables[0].Rows.Count == 0)
                {
                    oCn.RollBack();
                    return false;
                }
                // Code 9 in the first column means success. Any other value, for example 0, rolls
                // back and returns the second column as the message.
                if (ClsPub.isLong(ods.Tables[0].Rows[0][0]) != 9)
                {
                    sReturn = ClsPub.isStrNull(ods.Tables[0].Rows[0][1]);
                    oCn.RollBack();
                    return false;
                }
                oCn.Commit();
                return true;

            }
            catch (Exception ex)
            {
                // Unlike the other methods, this catch does not rethrow. The message goes to
                // sReturn, a rollback is issued and false is returned.
                sReturn = ex.Message;
                oCn.RollBack();
                return false;
            }
        }
    }

}
