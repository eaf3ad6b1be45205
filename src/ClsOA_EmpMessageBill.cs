/*
 * Loads a personal message bill from OA_EmpMessageBillMain into omodel and records, through the
 * h_p_OA_EmpMessageBill_Read procedure, that the current user has read it. ShowBill copies the
 * header fields first and only then calls isRead, so a bill that is not found is never marked.
 * GetICMOSortInfoByID is separate: it rewrites only omodel.HDescription from a production sort
 * view row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SQLHelper;
using DBUtility;
using Pub_Class;
using Model;

namespace DAL
{
    public class ClsOA_EmpMessageBill : ClsXt_BaseBill
    {
        public ClsOA_EmpMessageBillMain omodel = new ClsOA_EmpMessageBillMain();
        public List<ClsOA_EmpMessageBillSub> DetailColl = new List<ClsOA_EmpMessageBillSub>();

        public ClsOA_EmpMessageBill()
        {
            MvarItemKeySub = "OA_EmpMessageBillSub";
            MvarItemKeySub2 = "";
            MvarItemKeySub3 = "";
            MvarItemKeySub4 = "";
            MvarItemKey = "OA_EmpMessageBillMain";
            MvarReportTitle = "个人消息";
            BillType = "4510";  
        }
        ~ClsOA_EmpMessageBill()
        {
            DetailColl = null;
        }

        /// <summary>
        /// Reports its outcome through the return value and sReturn. It gives false with a message
        /// when the bill is missing or any step throws, and true otherwise; exceptions are not
        /// rethrown here.
        /// </summary>
        public override bool ShowBill(long lngBillKey, ref string sReturn)
        {

            try
            {
                DataSet Ds = oCn.RunProcReturn("Select * from OA_EmpMessageBillMain Where HInterID=" + lngBillKey, "OA_EmpMessageBillMain");
                if (Ds.Tables[MvarItemKey].Rows.Count == 0)
                {
                    sReturn = "单据未找到！";
                    return false;
                }
                this.omodel.HInterID = ClsPub.isLong(Ds.Tables[MvarItemKey].Rows[0]["HInterID"]);
                this.omodel.HBillNo = Ds.Tables[MvarItemKey].Rows[0]["HBillNo"].ToString().Trim();
                // HDate is parsed from its text form. A null column turns into an empty string,
                // Convert.ToDateTime throws, and the catch turns that into a false return carrying
                // the exception message.
                this.omodel.HDate = Convert.ToDateTime(Ds.Tables[MvarItemKey].Rows[0]["HDate"].ToString().Trim());
                this.omodel.HYear = ClsPub.isLong(Ds.Tables[MvarItemKey].Rows[0]["HYear"]);
                this.omodel.HPeriod = ClsPub.isLong(Ds.Tables[MvarItemKey].Rows[0]["HPeriod"]);
                this.omodel.HRemark = Ds.Tables[MvarItemKey].Rows[0]["HRemark"].ToString().Trim();
                this.omodel.HDescription = Ds.Tables[MvarItemKey].Rows[0]["HDescription"].ToString().Trim();
                this.omodel.HSendMan = Ds.Tables[MvarItemKey].Rows[0]["HSendMan"].ToString().Trim();
                this.omodel.HReceiveMan = Ds.Tables[MvarItemKey].Rows[0]["HReceiveMan"].ToString().Trim();
                this.omodel.HMaker = Ds.Tables[MvarItemKey].Rows[0]["HMaker"].ToString().Trim();
                // These audit dates are kept as trimmed text rather than parsed, so a null column
                // simply becomes an empty string.
                this.omodel.HMakeDate = Ds.Tables[MvarItemKey].Rows[0]["HMakeDate"].ToString().Trim();
                this.omodel.HUpDateDate = Ds.Tables[MvarItemKey].Rows[0]["HUpDateDate"].ToString().Trim();
                this.omodel.HUpDater = Ds.Tables[MvarItemKey].Rows[0]["HUpDater"].ToString().Trim();
                this.omodel.HCheckDate = Ds.Tables[MvarItemKey].Rows[0]["HCheckDate"].ToString().Trim();
                this.omodel.HChecker = Ds.Tables[MvarItemKey].Rows[0]["HChecker"].ToString().Trim();
                this.omodel.HCloseDate = Ds.Tables[MvarItemKey].Rows[0]["HCloseDate"].ToString().Trim();
                this.omodel.HCloseMan = Ds.Tables[MvarItemKey].Rows[0]["HCloseMan"].ToString().Trim();
                this.omodel.HDeleteDate = Ds.Tables[MvarItemKey].Rows[0]["HDeleteDate"].ToString().Trim();
                this.omodel.HDeleteMan = Ds.Tables[MvarItemKey].Rows[0]["HDeleteMan"].ToString().Trim();
                
                // Marking as read comes after the header is copied; if the procedure throws,
                // ShowBill returns false even though omodel already holds the bill.
                isRead(lngBillKey);
                                

                sReturn = "显示单据成功！";
                return true;
            }
            catch (Exception e)
            {
                sReturn = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Unlike ShowBill, this method both sets sReturn and rethrows on failure, so callers need
        /// a try block. It uses only the first row for HMainID and changes only HDescription; the
        /// other omodel fields keep their values.
        /// </summary>
        public bool GetICMOSortInfoByID(long lngBillKey, ref string sReturn)
        {
            DataSet Ds;
           
            try
            {
                Ds = oCn.RunProcReturn("Select * from h_v_Sc_ICMOSortBillList Where HMainID=" + lngBillKey, "h_v_Sc_ICMOSortBillList");          
                if (Ds.Tables[0].Rows.Count == 0)
                {
                    sReturn = "单据未找到！";
                    return false;
                }
               
                // Builds four labelled lines separated by CRLF: the plan date in short date form,
                // then three trimmed text columns.
                this.omodel.HDescription = "计划日期：" + ClsPub.isDate(Ds.Tables[0].Rows[0]["日期"]).ToShortDateString() +
                    "\r\n生产任务单号：" + Ds.Tables[0].Rows[0]["生产任务单号"].ToString().Trim() +
                    "\r\n备料状态：" + Ds.Tables[0].Rows[0]["备料状态"].ToString().Trim() +
                    "\r\n执行确认：" + Ds.Tables[0].Rows[0]["执行确认"].ToString().Trim();

                sReturn = "显示单据成功！";
                return true;
            }
            catch (Exception e)
            {
                sReturn = e.Message;
                throw e;
            }
        }

        public void isRead(long lngBillKey)
        {
            try
            {

                // The user name is quote-doubled inside the literal. The returned DataSet is
                // discarded, so the procedure runs only for its effect on the database.
                this.oCn.RunProcReturn("exec h_p_OA_EmpMessageBill_Read " + lngBillKey.ToString() + ",'" + (ClsPub.CurUserName ?? "").Replace("'", "''") + "'", "gy_czygl");

            }
            catch (Exception e)
            {
                throw e;
            }

        }
    }
}
