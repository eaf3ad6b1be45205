/*
 * Loads a saved customer service record bill into memory. The constructor registers the header
 * table, one detail table key and bill type 3031. ShowBill then queries the header table by the
 * bill's internal ID and copies the first returned row into omodel, field by field. The detail
 * list DetailColl is kept alongside the header model and is set to null when the object is
 * finalized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using SQLHelper;//数据访问
using Pub_Class;//公共类,里面有公共的提示信息
using Pub_Control;
using DBUtility;
using Model;


namespace DAL
{
    public class ClsCrm_CusServiceBill : ClsXt_BaseBill
    {
        /// <summary>
        /// Header model that ShowBill overwrites in place. It is reused across calls rather than
        /// replaced, so each shown bill replaces the values of the previous one.
        /// </summary>
        public ClsCrm_CusServiceBillMain omodel = new ClsCrm_CusServiceBillMain();
        /// <summary>
        /// Detail lines of the bill, typed by the detail model, and set to null in the finalizer.
        /// </summary>
        public List<ClsCrm_CusServiceBillSub> DetailColl = new List<ClsCrm_CusServiceBillSub>();

        public ClsCrm_CusServiceBill()
        {
            this.MvarItemKeySub = "Crm_CusServiceBillSub";
            this.MvarItemKeySub2 = "";
            this.MvarItemKeySub3 = "";
            this.MvarItemKeySub4 = "";
            this.MvarItemKey = "Crm_CusServiceBillMain";
            this.MvarReportTitle = "服务记录单";
            this.BillType = "3031";
        }
        ~ClsCrm_CusServiceBill()
        {
            this.DetailColl = null;
        }

        #region 取已存在的单据

        /// <summary>
        /// Returns false with a not-found message when no header row matches lngBillKey. Otherwise
        /// it fills omodel from the first row and returns true with a success message.
        /// </summary>
        public override bool ShowBill(long lngBillKey, ref string sReturn)
        {
            try
            {
                DataSet DS_Bill, DS_Bill_Sub;

                DS_Bill = this.oCn.RunProcReturn("Select * from Crm_CusServiceBillMain Where HInterID=" + lngBillKey.ToString(), "Crm_CusServiceBillMain");
                if (DS_Bill.Tables[0].Rows.Count == 0)
                {
                    sReturn = "单据未找到！"; return false;
                }
                // Typed fields go through the ClsPub conversion helpers, so the column type
                // decides which helper is used: ID and period columns as long, dates as dates, and
                // HUseTime as double.
                this.omodel.HInterID = ClsPub.isLong(DS_Bill.Tables[0].Rows[0]["HInterID"]);
                this.omodel.HBillNo = ClsPub.isStrNull(DS_Bill.Tables[0].Rows[0]["HBillNo"]);
                this.omodel.HDate = ClsPub.isDate(DS_Bill.Tables[0].Rows[0]["HDate"]);
                this.omodel.HYear = ClsPub.isLong(DS_Bill.Tables[0].Rows[0]["HYear"]);
                this.omodel.HPeriod = ClsPub.isLong(DS_Bill.Tables[0].Rows[0]["HPeriod"]);
                this.omodel.HConText = ClsPub.isStrNull(DS_Bill.Tables[0].Rows[0]["HContext"]);
                this.omodel.HManager = ClsPub.isLong(DS_Bill.Tables[0].Rows[0]["HManager"]);
                this.omodel.HManagerNumber = ClsPub.isStrNull(DS_Bill.Tables[0].Rows[0]["HManagerNumber"]);
                this.omodel.HCusID = ClsPub.isLong(DS_Bill.Tables[0].Rows[0]["HCusID"]);
                this.omodel.HCusNumber = ClsPub.isStrNull(DS_Bill.Tables[0].Rows[0]["HCusNumber"]);
                this.omodel.HLinkManID = ClsPub.isLong(DS_Bill.Tables[0].Rows[0]["HLinkManID"]);
                this.omodel.HServiceType = ClsPub.isStrNull(DS_Bill.Tables[0].Rows[0]["HServiceType"]);
                this.omodel.HServiceWay = ClsPub.isStrNull(DS_Bill.Tables[0].Rows[0]["HServiceWay"]);
                this.omodel.HBeginDate = ClsPub.isDate(DS_Bill.Tables[0].Rows[0]["HBeginDate"]);
                this.omodel.HEndDate = ClsPub.isDate(DS_Bill.Tables[0].Rows[0]["HEndDate"]);
                this.omodel.HUseTime = ClsPub.isDoule(DS_Bill.Tables[0].Rows[0]["HUseTime"]);
                this.omodel.HServiceStatus = ClsPub.isStrNull(DS_Bill.Tables[0].Rows[0]["HServiceStatus"]);
                this.omodel.HServiceContent = ClsPub.isStrNull(DS_Bill.Tables[0].Rows[0]["HServiceContent"]);
                this.omodel.HCusFeedback = ClsPub.isStrNull(DS_Bill.Tables[0].Rows[0]["HCusFeedback"]);

                this.omodel.HRemark = ClsPub.isStrNull(DS_Bill.Tables[0].Rows[0]["HRemark"]);

                // Audit columns are kept as trimmed text. A null column becomes an empty string
                // because DBNull converts to an empty string, so a bill that was never checked or
                // closed shows blank values here.
                this.omodel.HMaker = DS_Bill.Tables[0].Rows[0]["HMaker"].ToString().Trim();
                this.omodel.HMakeDate = DS_Bill.Tables[0].Rows[0]["HMakeDate"].ToString().Trim();
                this.omodel.HUpDateDate = DS_Bill.Tables[0].Rows[0]["HUpDateDate"].ToString().Trim();
                this.omodel.HUpDater = DS_Bill.Tables[0].Rows[0]["HUpDater"].ToString().Trim();
                this.omodel.HBackDate = DS_Bill.Tables[0].Rows[0]["HBackDate"].ToString().Trim();
                this.omodel.HBacker = DS_Bill.Tables[0].Rows[0]["HBacker"].ToString().Trim();

                this.omodel.HCheckDate = DS_Bill.Tables[0].Rows[0]["HCheckDate"].ToString().Trim();
                this.omodel.HChecker = DS_Bill.Tables[0].Rows[0]["HChecker"].ToString().Trim();
                this.omodel.HCloseDate = DS_Bill.Tables[0].Rows[0]["HCloseDate"].ToString().Trim();
                this.omodel.HCloseMan = DS_Bill.Tables[0].Rows[0]["HCloseMan"].ToString().Trim();
                this.omodel.HDeleteDate = DS_Bill.Tables[0].Rows[0]["HDeleteDate"].ToString().Trim();
                this.omodel.HDeleteMan = DS_Bill.Tables[0].Rows[0]["HDeleteMan"].ToString().Trim();

                sReturn = "显示单据成功！";
                return true;
            }
            catch (Exception ex)
            {
                // The message is written to sReturn before the rethrow, so a caller that catches
                // the exception can still read it through the ref argument.
                sReturn = ex.Message;
                throw ex;

            }
        }

        #endregion
    }
}
