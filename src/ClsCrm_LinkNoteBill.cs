/*
 * Reads one contact record header from Crm_LinkNoteBillMain into omodel. The constructor fixes the
 * main and detail table keys, the report title and the bill type. ShowBill queries by HInterID. It
 * reports "not found" through sReturn and returns false when no row matches; otherwise it copies
 * the first row's columns onto the existing omodel. DetailColl is declared for detail lines, but
 * ShowBill leaves it untouched.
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
    public class ClsCrm_LinkNoteBill : DBUtility.ClsXt_BaseBill
    {
        #region 字段构造
        public Model.ClsCrm_LinkNoteBillMain omodel = new Model.ClsCrm_LinkNoteBillMain();
        /// <summary>
        /// Holds the detail rows for the contact record; no method here fills it.
        /// </summary>
        public List<Model.ClsCrm_LinkNoteBillSub> DetailColl = new List<Model.ClsCrm_LinkNoteBillSub>();

        public  ClsCrm_LinkNoteBill()
        {
            // Only the first detail table key is named, and the remaining three stay empty.
            MvarItemKeySub = "Crm_LinkNoteBillSub";
            MvarItemKeySub2 = "";
            MvarItemKeySub3 = "";
            MvarItemKeySub4 = "";

            MvarItemKey = "Crm_LinkNoteBillMain";
            MvarReportTitle = "联系记录";
            BillType = "4004";
        }
        /// <summary>
        /// The finalizer just drops the detail list reference.
        /// </summary>
        ~ClsCrm_LinkNoteBill()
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
                // The Int64 key is appended without quotes, so bill 27 produces "Where
                // HInterID=27".
                ds = oCn.RunProcReturn("Select * from Crm_LinkNoteBillMain Where HInterID=" + lngBillKey.ToString(), "Crm_LinkNoteBillMain");
                if (ds.Tables[0].Rows.Count == 0)
                {
                    sReturn = "单据未找到！";
                    return false;
                }

                // The same omodel instance is written over, so any model field not set below keeps
                // its value from the previous ShowBill.
                omodel.HInterID     = ClsPub.isLong(ds.Tables[0].Rows[0]["HInterID"]);
                omodel.HBillNo      = ClsPub.isStrNull(ds.Tables[0].Rows[0]["HBillNo"]);
                omodel.HDate        = ClsPub.isDate(ds.Tables[0].Rows[0]["HDate"]);
                omodel.HYear        = ClsPub.isLong(ds.Tables[0].Rows[0]["HYear"]);
                omodel.HPeriod      = ClsPub.isLong(ds.Tables[0].Rows[0]["HPeriod"]);
                omodel.HRemark      = ClsPub.isStrNull(ds.Tables[0].Rows[0]["HRemark"]);

                omodel.HConText = ClsPub.isStrNull(ds.Tables[0].Rows[0]["HConText"]);
                omodel.HManager = ClsPub.isStrNull(ds.Tables[0].Rows[0]["HManager"]);
                omodel.HCusID = ClsPub.isLong(ds.Tables[0].Rows[0]["HCusID"]);
                omodel.HLinkManID = ClsPub.isLong(ds.Tables[0].Rows[0]["HLinkManID"]);
                omodel.HLinkType = ClsPub.isStrNull(ds.Tables[0].Rows[0]["HLinkType"]);
                // HLinkTime and HNextLinkDate go through isDate. The source IDs further down are
                // read as strings with isStrNull, not as numbers.
                omodel.HLinkTime = ClsPub.isDate(ds.Tables[0].Rows[0]["HLinkTime"]);
                omodel.HSellStatus = ClsPub.isStrNull(ds.Tables[0].Rows[0]["HSellStatus"]);
                omodel.HCusStatus = ClsPub.isStrNull(ds.Tables[0].Rows[0]["HCusStatus"]);
                omodel.HNextLinkDate = ClsPub.isDate(ds.Tables[0].Rows[0]["HNextLinkDate"]);
                omodel.HDescription = ClsPub.isStrNull(ds.Tables[0].Rows[0]["HDescription"]);
                omodel.HSourceInterID = ClsPub.isStrNull(ds.Tables[0].Rows[0]["HSourceInterID"]);
                omodel.HSourceEntryID = ClsPub.isStrNull(ds.Tables[0].Rows[0]["HSourceEntryID"]);

                // The audit columns use ToString().Trim(), so a NULL maker, checker or date comes
                // out as an empty string.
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
                // The message is stored in sReturn before the exception is rethrown, so callers
                // get both.
                sReturn = sSql.Message;
                throw sSql;
            }
        }
        #endregion BillMethod
    }
}
