/*
 * Reads one customer anniversary bill header from Crm_CusCommemorateBillMain into omodel. The
 * constructor fixes the main and detail table keys, the report title and the bill type. ShowBill
 * then queries by HInterID. If no row matches, it returns false with a message; otherwise it
 * overwrites omodel's fields from the first row. DetailColl is there to hold detail lines, but
 * ShowBill does not fill it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using SQLHelper;
using Model;
using Pub_Class;
using Pub_Control;


namespace DAL
{
    public class ClsCrm_CusCommemorateBill : DBUtility.ClsXt_BaseBill
    {
        #region 字段构造
        public Model.ClsCrm_CusCommemorateBillMain omodel = new Model.ClsCrm_CusCommemorateBillMain();
        /// <summary>
        /// Holds the detail rows for the bill; nothing in this class adds to it.
        /// </summary>
        public List<Model.ClsCrm_CusCommemorateBillSub> DetailColl = new List<Model.ClsCrm_CusCommemorateBillSub>();

        public  ClsCrm_CusCommemorateBill()
        {
            // Only the first detail table key is named; the other three are set to empty strings.
            MvarItemKeySub = "Crm_CusCommemorateBillSub";
            MvarItemKeySub2 = "";
            MvarItemKeySub3 = "";
            MvarItemKeySub4 = "";

            MvarItemKey = "Crm_CusCommemorateBillMain";
            MvarReportTitle = "客户纪念日";
            BillType = "4003";
        }
        /// <summary>
        /// The finalizer only clears the detail list reference and releases nothing else.
        /// </summary>
        ~ClsCrm_CusCommemorateBill()
        {
            DetailColl = null;
        }
        #endregion 字段构造

        #region BillMethod
        public override Boolean ShowBill(Int64 lngBillKey, ref String sReturn)
        {
            DataSet ds;

            try
            {
                // The key is an Int64 and is appended without quotes, so bill 27 queries "Where
                // HInterID=27".
                ds = oCn.RunProcReturn("Select * from Crm_CusCommemorateBillMain Where HInterID=" + lngBillKey.ToString(), "Crm_CusCommemorateBillMain");
                if (ds.Tables[0].Rows.Count == 0)
                {
                    sReturn = "单据未找到！";
                    return false;
                }

                // omodel is reused, not replaced, so any model field that is not assigned below
                // keeps whatever value it held from an earlier call.
                omodel.HInterID     = ClsPub.isLong(ds.Tables[0].Rows[0]["HInterID"]);
                omodel.HBillNo      = ClsPub.isStrNull(ds.Tables[0].Rows[0]["HBillNo"]);
                omodel.HDate        = ClsPub.isDate(ds.Tables[0].Rows[0]["HDate"]);
                omodel.HYear        = ClsPub.isLong(ds.Tables[0].Rows[0]["HYear"]);
                omodel.HPeriod      = ClsPub.isLong(ds.Tables[0].Rows[0]["HPeriod"]);
                omodel.HRemark      = ClsPub.isStrNull(ds.Tables[0].Rows[0]["HRemark"]);

                omodel.HContext = ClsPub.isStrNull(ds.Tables[0].Rows[0]["HContext"]);
                omodel.HManager = ClsPub.isStrNull(ds.Tables[0].Rows[0]["HManager"]);
                omodel.HCusID = ClsPub.isLong(ds.Tables[0].Rows[0]["HCusID"]);
                omodel.HLinkManID = ClsPub.isLong(ds.Tables[0].Rows[0]["HLinkManID"]);
                omodel.HCommemorateType = ClsPub.isStrNull(ds.Tables[0].Rows[0]["HCommemorateType"]);
                omodel.HDateType = ClsPub.isStrNull(ds.Tables[0].Rows[0]["HDateType"]);
                omodel.HCommemorateDate = ClsPub.isStrNull(ds.Tables[0].Rows[0]["HCommemorateDate"]);

                // Audit columns are read with ToString().Trim() instead of the ClsPub helpers, so
                // a NULL date or name becomes an empty string.
                omodel.HMaker = ds.Tables[0].Rows[0]["HMaker"].ToString().Trim();
                omodel.HMakeDate = ds.Tables[0].Rows[0]["HMakeDate"].ToString().Trim();
                omodel.HUpDateDate = ds.Tables[0].Rows[0]["HUpDateDate"].ToString().Trim();
                omodel.HUpDater = ds.Tables[0].Rows[0]["HUpDater"].ToString().Trim();
                omodel.HBackDate = ds.Tables[0].Rows[0]["HBackDate"].ToString().Trim();
                omodel.HBacker = ds.Tables[0].Rows[0]["HBacker"].ToString().Trim();
                omodel.HCheckDate = ds.Tables[0].Rows[0]["HCheckDate"].ToString().Trim();
                omodel.HChecker = ds.Tables[0].Rows[0]["HChecker"].ToString().Trim();
                omodel.HCloseDate = ds.Tables[0].Rows[0]["HCloseDate"].ToString().Trim();
                omodel.HCloseMan = ds.Tables[0].Rows[0]["HCloseMan"].ToString().Trim();

                omodel.HDeleteDate = ds.Tables[0].Rows[0]["HDeleteDate"].ToString().Trim();
                omodel.HDeleteMan = ds.Tables[0].Rows[0]["HDeleteMan"].ToString().Trim();

                sReturn = "显示单据成功！";
                return true;
            }
            catch (Exception sSql)
            {
                // sReturn receives the message before the rethrow, so a caller that catches the
                // exception can still read the text.
                sReturn = sSql.Message;
                throw sSql;
            }
        }
        #endregion BillMethod
    }
}
