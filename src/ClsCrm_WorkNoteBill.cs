/*
 * Loads one work-note bill header from Crm_WorkNoteBillMain into an in-memory model, on top of a
 * shared bill base class. The constructor fills in the base class's table keys, title and bill
 * type. A caller builds the object and then calls ShowBill with the header ID. On success the
 * row's values sit in omodel and a status message comes back through the ref string. A missing row
 * yields false with a message, while database or conversion errors set the message and then
 * rethrow.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Pub_Class;
using DBUtility;
using SQLHelper;
using Model;

namespace DAL
{
    public class ClsCrm_WorkNoteBill : ClsXt_BaseBill
    {
        /// <summary>
        /// ShowBill fills this model in place. When no row is found it returns before touching the
        /// model, so values from a previous successful load remain.
        /// </summary>
        public ClsCrm_WorkNoteBillMain omodel = new ClsCrm_WorkNoteBillMain();
        /// <summary>
        /// Holds the line items for the Crm_WorkNoteBillSub detail table. ShowBill reads only the
        /// header and does not change this list.
        /// </summary>
        public List<ClsCrm_WorkNoteBillSub> DetailColl = new List<ClsCrm_WorkNoteBillSub>();
        public ClsCrm_WorkNoteBill()
            : base()
        {
            // These table keys go into the base class. The main key names the header table that
            // ShowBill queries, and only the first detail key is given a table name.
            MvarItemKeySub = "Crm_WorkNoteBillSub";
            MvarItemKeySub2 = "";
            MvarItemKeySub3 = "";
            MvarItemKeySub4 = "";
            MvarItemKey = "Crm_WorkNoteBillMain";
            MvarReportTitle = "工作日志";
            BillType = "4008";
        }
        /// <summary>
        /// The finalizer only drops the reference to the detail list and releases nothing else.
        /// </summary>
        ~ClsCrm_WorkNoteBill() { this.DetailColl = null; }
        /// <summary>
        /// 显示一单据
        /// </summary>
        /// <param name="lngBillKey">主表ID</param>
        /// <param name="sReturn">返回值</param>
        public override bool ShowBill(long lngBillKey, ref string sReturn)
        {
            try
            {
                // lngBillKey is a long, so it is appended as plain digits. Only the first table of
                // the returned DataSet and its first row are read, so any further rows with the
                // same HInterID are ignored.
                DataSet Ds = this.oCn.RunProcReturn("Select * from Crm_WorkNoteBillMain Where HInterID=" + lngBillKey.ToString(), "Crm_WorkNoteBillMain");
                // When no row matches, the method returns false with a not-found message instead
                // of throwing, and omodel is left as it was.
                if (Ds.Tables[0].Rows.Count == 0) { sReturn = "单据未找到！"; return false; }

                // Business columns go through the ClsPub conversion helpers, which turn each raw
                // column value into the model's typed field.
                this.omodel.HInterID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HInterID"]);
                this.omodel.HBillNo = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HBillNo"]);
                this.omodel.HDate = ClsPub.isDate(Ds.Tables[0].Rows[0]["HDate"]);
                this.omodel.HYear = ClsPub.isLong(Ds.Tables[0].Rows[0]["HYear"]);
                this.omodel.HPeriod = ClsPub.isLong(Ds.Tables[0].Rows[0]["HPeriod"]);
                this.omodel.HRemark = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HRemark"]);
                this.omodel.HConText = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HConText"]);
                this.omodel.HCusID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HCusID"]);
                this.omodel.HCusNumber = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HCusNumber"]);
                this.omodel.HLinkManID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HLinkManID"]);
                this.omodel.HWorkType= ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HWorkType"]);
                this.omodel.HWorkStatus = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HWorkStatus"]);
                this.omodel.HAddr = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HAddr"]);
                this.omodel.HFareMoney = ClsPub.isDoule(Ds.Tables[0].Rows[0]["HFareMoney"]);
                this.omodel.HBeginTime = ClsPub.isDate(Ds.Tables[0].Rows[0]["HBeginTime"]);
                this.omodel.HEndTime = ClsPub.isDate(Ds.Tables[0].Rows[0]["HEndTime"]);
                this.omodel.HProblem = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HProblem"]);
                this.omodel.HResolvent = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HResolvent"]);
                this.omodel.HNote = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HNote"]);
                // The source IDs are read with isStrNull, so the model holds them as strings, not
                // numbers.
                this.omodel.HSourceInterID = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HSourceInterID"]);
                this.omodel.HSourceEntryID = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HSourceEntryID"]);

                // The audit columns use ToString().Trim(). DBNull.ToString() returns an empty
                // string, so a null maker or date becomes "", and date columns become text in the
                // current culture's format.
                this.omodel.HMaker = Ds.Tables[0].Rows[0]["HMaker"].ToString().Trim();
                this.omodel.HMakeDate = Ds.Tables[0].Rows[0]["HMakeDate"].ToString().Trim();
                this.omodel.HUpDateDate = Ds.Tables[0].Rows[0]["HUpDateDate"].ToString().Trim();
                this.omodel.HUpDater = Ds.Tables[0].Rows[0]["HUpDater"].ToString().Trim();
                this.omodel.HBackDate = Ds.Tables[0].Rows[0]["HBackDate"].ToString().Trim();
                this.omodel.HBacker = Ds.Tables[0].Rows[0]["HBacker"].ToString().Trim();
                this.omodel.HCheckDate = Ds.Tables[0].Rows[0]["HCheckDate"].ToString().Trim();
                this.omodel.HChecker = Ds.Tables[0].Rows[0]["HChecker"].ToString().Trim();
                this.omodel.HCloseDate = Ds.Tables[0].Rows[0]["HCloseDate"].ToString().Trim();
                this.omodel.HCloseMan = Ds.Tables[0].Rows[0]["HCloseMan"].ToString().Trim();
                this.omodel.HDeleteDate = Ds.Tables[0].Rows[0]["HDeleteDate"].ToString().Trim();
                this.omodel.HDeleteMan = Ds.Tables[0].Rows[0]["HDeleteMan"].ToString().Trim();
          
                sReturn = "显示单据成功！";
                return true;
            }
            catch (Exception Err)
            {
                // The error text is placed in sReturn before rethrowing, so a caller that catches
                // the exception can also read the message there.
                sReturn = Err.Message;
                throw Err;
            }
        }
    }
}
