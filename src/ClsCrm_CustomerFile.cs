/*
 * Loads one customer file record into a header object and a list of detail entries, both selected
 * by the numeric internal ID. ShowBill overrides the base class method that takes a long key. It
 * reads the single header row from Crm_CustomerFileMain, copying bill bookkeeping fields, audit
 * fields and the customer profile columns, then reads every matching row of Crm_CustomerFileSub
 * into DetailColl. The constructor names these two tables as the item keys and sets the bill type
 * code.
 */
using System;
using System.Collections.Generic;
using Pub_Class;
using Pub_Control;
using Model;
using DBUtility;
using System.Windows.Forms;
using System.Data;
using SQLHelper;

namespace DAL
{
    /// <summary>
    /// 客户档案
    /// </summary>
    public class ClsCrm_CustomerFile : ClsXt_BaseBill
    {
        /// <summary>
        /// 主表
        /// </summary>
        public Model.ClsCrm_CustomerFileMain omodel = new ClsCrm_CustomerFileMain();
        /// <summary>
        /// 子表
        /// </summary>
        public List<Model.ClsCrm_CustomerFileSub> DetailColl = new List<Model.ClsCrm_CustomerFileSub> { };

        /// <summary>
        /// 构造函数
        /// </summary>
        public ClsCrm_CustomerFile()
        {
            // The detail and main item keys name the same two tables that ShowBill queries; the
            // extra detail keys are left empty.
            MvarItemKeySub = "Crm_CustomerFileSub";
            MvarItemKeySub2 = "";
            MvarItemKeySub3 = "";
            MvarItemKeySub4 = "";

            MvarItemKey = "Crm_CustomerFileMain";
            MvarReportTitle = "客户档案";
            this.BillType = "4021";
        }

        ~ClsCrm_CustomerFile()
        {
            this.DetailColl = null;
        }

        /// <summary>
        /// 显示单据
        /// </summary>
        /// <param name="lngBillKey">单据Key</param>
        /// <param name="sReturn">返回值</param>
        public override bool ShowBill(long lngBillKey, ref string sReturn)
        {
            // A missing header row is reported by returning false with a message; any exception
            // during the queries or conversions sets sReturn to its message and is rethrown.
            try
            {
                ClsSqlHelper oCn = (ClsSqlHelper)this.oCn;

                // The key is a long, so it is appended as a bare number with no quotes; key 1025
                // produces the condition HInterID=1025.
                DataSet ODs = oCn.RunProcReturn("Select * from Crm_CustomerFileMain Where HInterID=" + lngBillKey.ToString(), "Crm_CustomerFileMain");
                // When no row matches, the method returns before any assignment, so omodel and
                // DetailColl stay as they were before the call.
                if (ODs.Tables[0].Rows.Count == 0)
                {
                    sReturn = "单据未找到！";
                    return false;
                }

                // Header fields fall into two groups: numeric, date and flag columns go through
                // the ClsPub converters, and text columns go through ToString().Trim(), which
                // turns a DBNull value into an empty string.
                this.omodel.HYear = ClsPub.isLong(ODs.Tables[0].Rows[0]["HYear"]);              
                this.omodel.HPeriod = ClsPub.isLong(ODs.Tables[0].Rows[0]["HPeriod"]);
                this.omodel.HBillType = ClsPub.isStrNull(ODs.Tables[0].Rows[0]["HBillType"]);
                this.omodel.HBillSubType = ClsPub.isStrNull(ODs.Tables[0].Rows[0]["HBillSubType"]);
                this.omodel.HInterID = ClsPub.isLong(ODs.Tables[0].Rows[0]["HInterID"]);
                this.omodel.HDate = ClsPub.isDate(ODs.Tables[0].Rows[0]["HDate"]);
                this.omodel.HBillNo = ODs.Tables[0].Rows[0]["HBillNo"].ToString().Trim();
                this.omodel.HBillStatus = ClsPub.isInt(ODs.Tables[0].Rows[0]["HBillStatus"]);
                this.omodel.HCheckItemNowID = ClsPub.isLong(ODs.Tables[0].Rows[0]["HCheckItemNowID"]);
                this.omodel.HCheckItemNextID = ClsPub.isLong(ODs.Tables[0].Rows[0]["HCheckItemNextID"]);
                this.omodel.HCheckFlowID = ClsPub.isLong(ODs.Tables[0].Rows[0]["HCheckFlowID"]);
                this.omodel.HRemark = ODs.Tables[0].Rows[0]["HRemark"].ToString().Trim();
                // The back, check, make, update, close and delete dates are stored as trimmed text
                // rather than converted, so an empty column yields an empty string instead of a
                // date value.
                this.omodel.HBackDate = ODs.Tables[0].Rows[0]["HBackDate"].ToString().Trim();
                this.omodel.HBacker = ODs.Tables[0].Rows[0]["HBacker"].ToString().Trim();
                this.omodel.HCheckDate = ODs.Tables[0].Rows[0]["HCheckDate"].ToString().Trim();
                this.omodel.HChecker = ODs.Tables[0].Rows[0]["HChecker"].ToString().Trim();
                this.omodel.HMaker = ODs.Tables[0].Rows[0]["HMaker"].ToString().Trim();
                this.omodel.HMakeDate = ODs.Tables[0].Rows[0]["HMakeDate"].ToString().Trim();
                this.omodel.HUpDateDate = ODs.Tables[0].Rows[0]["HUpDateDate"].ToString().Trim();
                this.omodel.HUpDater = ODs.Tables[0].Rows[0]["HUpDater"].ToString().Trim();
                this.omodel.HCloseDate = ODs.Tables[0].Rows[0]["HCloseDate"].ToString().Trim();
                this.omodel.HCloseMan = ODs.Tables[0].Rows[0]["HCloseMan"].ToString().Trim();
                // HCloseType is a flag read through isBool, while the close date and closer beside
                // it stay as text.
                this.omodel.HCloseType = ClsPub.isBool(ODs.Tables[0].Rows[0]["HCloseType"]);
                this.omodel.HDeleteDate = ODs.Tables[0].Rows[0]["HDeleteDate"].ToString().Trim();
                this.omodel.HDeleteMan = ODs.Tables[0].Rows[0]["HDeleteMan"].ToString().Trim();
                
                // From here the fields are the customer profile columns of the same header row.
                this.omodel.HCusID = ClsPub.isLong(ODs.Tables[0].Rows[0]["HCusID"]);               
                this.omodel.HNumber = ODs.Tables[0].Rows[0]["HNumber"].ToString().Trim();
                this.omodel.HName = ODs.Tables[0].Rows[0]["HName"].ToString().Trim();
                this.omodel.HHelpCode = ODs.Tables[0].Rows[0]["HHelpCode"].ToString().Trim();
                this.omodel.HShortName = ODs.Tables[0].Rows[0]["HShortName"].ToString().Trim();
                this.omodel.HComSortID = ClsPub.isLong(ODs.Tables[0].Rows[0]["HComSortID"]);
                // The founding date is converted with isDate, unlike the audit dates above, which
                // stay as text.
                this.omodel.HFoundDate = ClsPub.isDate(ODs.Tables[0].Rows[0]["HFoundDate"]);
                this.omodel.HCusTypeID = ClsPub.isLong(ODs.Tables[0].Rows[0]["HCusTypeID"]);
                this.omodel.HCusForm = ODs.Tables[0].Rows[0]["HCusForm"].ToString().Trim();
                this.omodel.HComNote = ODs.Tables[0].Rows[0]["HComNote"].ToString().Trim();
                this.omodel.HEvaluate = ODs.Tables[0].Rows[0]["HEvaluate"].ToString().Trim();
                this.omodel.HCreditLevel = ODs.Tables[0].Rows[0]["HCreditLevel"].ToString().Trim();
                this.omodel.HComTradeID = ClsPub.isLong(ODs.Tables[0].Rows[0]["HComTradeID"]);
                this.omodel.HComKindID = ClsPub.isLong(ODs.Tables[0].Rows[0]["HComKindID"]);
                this.omodel.HComScopeID = ClsPub.isLong(ODs.Tables[0].Rows[0]["HComScopeID"]);
                // The employee count is converted to a long, while turnover and bankroll below are
                // kept as trimmed text, so no arithmetic is done on them here.
                this.omodel.HEmpCount = ClsPub.isLong(ODs.Tables[0].Rows[0]["HEmpCount"]);
                this.omodel.HStatus = ODs.Tables[0].Rows[0]["HStatus"].ToString().Trim();
                this.omodel.HAreaID = ClsPub.isLong(ODs.Tables[0].Rows[0]["HAreaID"]);
                this.omodel.HPostNo = ODs.Tables[0].Rows[0]["HPostNo"].ToString().Trim();
                this.omodel.HCountry = ODs.Tables[0].Rows[0]["HCountry"].ToString().Trim();
                this.omodel.HProvince = ODs.Tables[0].Rows[0]["HProvince"].ToString().Trim();
                this.omodel.HCity = ODs.Tables[0].Rows[0]["HCity"].ToString().Trim();
                this.omodel.HComAddress = ODs.Tables[0].Rows[0]["HComAddress"].ToString().Trim();
                this.omodel.HLawMan = ODs.Tables[0].Rows[0]["HLawMan"].ToString().Trim();
                this.omodel.HLinkMan = ODs.Tables[0].Rows[0]["HLinkMan"].ToString().Trim();
                this.omodel.HLinkPhone = ODs.Tables[0].Rows[0]["HLinkPhone"].ToString().Trim();
                this.omodel.HFax = ODs.Tables[0].Rows[0]["HFax"].ToString().Trim();
                this.omodel.HBankroll = ODs.Tables[0].Rows[0]["HBankroll"].ToString().Trim();
                this.omodel.HDeptID = ClsPub.isLong(ODs.Tables[0].Rows[0]["HDeptID"]);
                this.omodel.HManagerID = ClsPub.isLong(ODs.Tables[0].Rows[0]["HManagerID"]);
                this.omodel.HSellProduct = ODs.Tables[0].Rows[0]["HSellProduct"].ToString().Trim();
                this.omodel.HTurnover = ODs.Tables[0].Rows[0]["HTurnover"].ToString().Trim();
                this.omodel.HComTradeNo = ODs.Tables[0].Rows[0]["HComTradeNo"].ToString().Trim();
                this.omodel.HComERPStatus = ODs.Tables[0].Rows[0]["HComERPStatus"].ToString().Trim();
                this.omodel.HComTarget = ODs.Tables[0].Rows[0]["HComTarget"].ToString().Trim();
                // HCusName goes through isStrNull, the same helper used for the detail closer
                // name, instead of ToString().Trim().
                this.omodel.HCusName = ClsPub.isStrNull(ODs.Tables[0].Rows[0]["HCusName"]);
                
                // Detail rows are matched on the same HInterID as the header, so every entry
                // loaded shares the header's internal ID.
                ODs = oCn.RunProcReturn("Select * from Crm_CustomerFileSub Where HInterID=" + lngBillKey.ToString(), "Crm_CustomerFileSub");
                // Clearing first makes each call replace the previous entries; a header with no
                // detail rows leaves DetailColl empty, and the call still succeeds.
                this.DetailColl.Clear();
                Model.ClsCrm_CustomerFileSub oSub;
                for (int k = 0; k < ODs.Tables[0].Rows.Count; k++)
                {
                    oSub = new Model.ClsCrm_CustomerFileSub();

                    // Each entry keeps its own HEntryID alongside the shared HInterID; entries
                    // follow the order the query returns rows, as no ORDER BY is given.
                    oSub.HInterID = ClsPub.isLong(ODs.Tables[0].Rows[k]["HInterID"]);
                    oSub.HEntryID = ClsPub.isLong(ODs.Tables[0].Rows[k]["HEntryID"]);
                    // The HSource fields and the relation quantity and money are copied as stored;
                    // nothing here checks them against another bill.
                    oSub.HSourceInterID = ClsPub.isLong(ODs.Tables[0].Rows[k]["HSourceInterID"]);
                    oSub.HSourceEntryID = ClsPub.isLong(ODs.Tables[0].Rows[k]["HSourceEntryID"]);
                    oSub.HSourceBillType = ODs.Tables[0].Rows[k]["HSourceBillType"].ToString().Trim();
                    oSub.HSourceBillNo = ODs.Tables[0].Rows[k]["HSourceBillNo"].ToString().Trim();
                    oSub.HRelationQty = ClsPub.isDoule(ODs.Tables[0].Rows[k]["HRelationQty"]);
                    oSub.HRelationMoney = ClsPub.isDoule(ODs.Tables[0].Rows[k]["HRelationMoney"]);
                    oSub.HCloseMan = ClsPub.isStrNull(ODs.Tables[0].Rows[k]["HCloseMan"]);
                    // Each entry has its own close flag and close date, read separately from the
                    // header's close fields.
                    oSub.HCloseType = ClsPub.isBool(ODs.Tables[0].Rows[k]["HCloseType"]);
                    oSub.HEntryCloseDate = ClsPub.isDate(ODs.Tables[0].Rows[k]["HEntryCloseDate"]);
                    oSub.HRemark = ODs.Tables[0].Rows[k]["HRemark"].ToString().Trim();

                    this.DetailColl.Add(oSub);
                }

                // Success is reported only after the header and all detail rows have been copied.
                sReturn = "显示单据成功！";
                return true;
            }
            catch (Exception e)
            {
                // The exception text is placed in sReturn before the rethrow, so the ref argument
                // carries it to a caller that catches the exception.
                sReturn = e.Message;
                throw e;
            }
        }
    }
}
