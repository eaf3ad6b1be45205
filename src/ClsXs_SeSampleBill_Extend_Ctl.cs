/*
 * Manages one kind of bill stored in the Xs_SeSampleBill_Extend table, through string-built SQL
 * and stored procedures run on a single ClsCN connection. AddBill inserts the header from the
 * shared omodel, and ShowBill fills that same omodel back from the table. AddBill and CheckBill
 * both finish by calling h_p_GetNextChecker_SeSample, which must return a row whose first column
 * is 99. CloseBill stamps HBacker and HBackDate on a bill, and after that ShowBill no longer finds
 * it, because it only reads rows whose HBacker is empty.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Pub_Class;
using System.Windows.Forms ;
using DBUtility;
using SQLHelper ;
using Model;
namespace DAL
{
    /// <summary>
    /// Bill controller built on ClsXt_BaseBill; every method reports its outcome text through the
    /// ref sReturn parameter.
    /// </summary>
    public class ClsXs_SeSampleBill_Extend_Ctl : ClsXt_BaseBill 
	{
        /// <summary>
        /// Every method uses this one connection, so BeginTran, Commit and RollBack apply to
        /// whatever SQL runs on it in between.
        /// </summary>
        ClsCN oCn = new ClsCN();
        /// <summary>
        /// Callers fill this model before AddBill, and ShowBill overwrites its fields with the
        /// loaded row.
        /// </summary>
        public ClsXs_SeSampleBill_Extend_Model omodel = new ClsXs_SeSampleBill_Extend_Model();
      
        
		/// <summary>
		/// Sets the base-class keys and titles; the bill prefix and history flag are left empty.
		/// </summary>
		public ClsXs_SeSampleBill_Extend_Ctl()
		{
            this.MvarItemKeySub = "";
            this.MvarItemKeySub2 = "";
            this.MvarItemKeySub3 = "";
            this.MvarItemKeySub4 = "";
            this.MvarItemKey = "Xs_SeSampleBill_Extend";       //主菜单用的  MenuItemKey 
            this.MvarReportTitle = "需求评审会签表";
            this.BillType = "";             //单据前缀
            this.HBillSubType = "";         //历史单据编辑时用到该列    1 历史单据
		}

        /// <summary>
        /// SQL 字符串转义
        /// </summary>
        private static string SqlText(string sValue)
        {
            // Doubles each single quote so the value fits inside a quoted SQL literal, for example
            // O'Neil becomes O''Neil; a null stays null and then concatenates as an empty string.
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        /// <summary>
        /// 修改单据
        /// </summary>
        /// <returns></returns>
        public   override bool ModifyBill(long  lngBillKey,ref string sReturn) 
        {
            return true ;



        }


        public override bool AddBill(ref string sReturn)
        {
            DataSet DsCheck;
            try
            {
                // The insert and the checker procedure share one transaction, so a failed checker
                // result also undoes the inserted row.
                oCn.BeginTran();
                // HStatus is concatenated without quotes as a number, while HRequesterDate is
                // passed as text inside quotes.
                oCn.RunProc("Insert Into Xs_SeSampleBill_Extend   (HBillNo,HCusNumber,HSelType,HReceiveStatus,HRequester,HRequesterDate,HRequesterNote,HStatus)  values('"
                            + SqlText(omodel.HBillNo) + "','" + SqlText(omodel.HCusNumber) + "','" + SqlText(omodel.HSelType) + "','" + SqlText(omodel.HReceiveStatus) + "','" + SqlText(omodel.HRequester) + "','"
                            + SqlText(omodel.HRequesterDate) + "','" + SqlText(omodel.HRequesterNote) + "'," + omodel.HStatus + ") ");
                // The procedure takes the bill number; column 0 of its first row holds a result
                // code and column 1 a message.
                DsCheck = oCn.RunProcReturn("exec h_p_GetNextChecker_SeSample '" + SqlText(omodel.HBillNo) + "'", "Gy_Czygl");
                if (DsCheck.Tables[0].Rows.Count == 0)
                {
                    sReturn = "创建审核流失败！";
                    oCn.RollBack();
                    return false;
                }
                // Any code other than 99 rolls back and hands the procedure's message to the
                // caller.
                if (ClsPub.isLong(DsCheck.Tables[0].Rows[0][0]) != 99)
                {
                    sReturn = ClsPub.isStrNull(DsCheck.Tables[0].Rows[0][1]);
                    oCn.RollBack();
                    return false;
                }
                sReturn = "新增单据成功！";
                oCn.Commit();
                return true;
            }
            catch (Exception er)
            {
                // The message is set and the transaction rolled back before the exception is
                // rethrown to the caller.
                sReturn = er.Message;
                oCn.RollBack();
                throw er;
            }
		}

        /// <summary>
        /// Looks the bill up by bill number rather than by HItemID, and skips bills that already
        /// have a HBacker.
        /// </summary>
        public bool  ShowBill(string lngBillKey, ref string sReturn)
        {

            try
            {
                DataSet DsBill;
                DsBill = oCn.RunProcReturn("Select * from Xs_SeSampleBill_Extend Where HBillNo='" + SqlText(lngBillKey) + "' and isnull(HBacker,'')=''", "Xs_SeSampleBill_Extend");

                if (DsBill.Tables[0].Rows.Count == 0)
                {
                    sReturn = "单据未找到！";
                    return false;
                }
                else
                {
                    // Only the first matching row is read if several rows share the bill number.
                    omodel.HItemID = ClsPub.isLong(DsBill.Tables[0].Rows[0]["HItemID"]);
                    omodel.HBillNo = ClsPub.isStrNull(DsBill.Tables[0].Rows[0]["HBillNo"]);
                    omodel.HCusNumber = ClsPub.isStrNull(DsBill.Tables[0].Rows[0]["HCusNumber"]);
                    omodel.HBacker = ClsPub.isStrNull(DsBill.Tables[0].Rows[0]["HBacker"]);
                    // HBackDate keeps the date value from isDate, while the other dates are turned
                    // into short-date strings in the current culture.
                    omodel.HBackDate = ClsPub.isDate(DsBill.Tables[0].Rows[0]["HBackDate"]);
                    omodel.HSelType = ClsPub.isStrNull(DsBill.Tables[0].Rows[0]["HSelType"]);
                    omodel.HReceiveMoney = ClsPub.isDoule (DsBill.Tables[0].Rows[0]["HReceiveMoney"]);
                    omodel.HReceiveStatus = ClsPub.isStrNull(DsBill.Tables[0].Rows[0]["HReceiveStatus"]);
                    omodel.HRequester = ClsPub.isStrNull(DsBill.Tables[0].Rows[0]["HRequester"]);
                    omodel.HRequesterDate = ClsPub.isDate(DsBill.Tables[0].Rows[0]["HRequesterDate"]).ToShortDateString();
                    omodel.HRequesterNote = ClsPub.isStrNull(DsBill.Tables[0].Rows[0]["HRequesterNote"]);
                    omodel.HManager = ClsPub.isStrNull(DsBill.Tables[0].Rows[0]["HManager"]);
                    omodel.HManagerDate = ClsPub.isDate(DsBill.Tables[0].Rows[0]["HManagerDate"]).ToShortDateString();
                    omodel.HManagerNote = ClsPub.isStrNull(DsBill.Tables[0].Rows[0]["HManagerNote"]);

                    omodel.HAccManager = ClsPub.isStrNull(DsBill.Tables[0].Rows[0]["HAccManager"]);
                    omodel.HAccManagerDate =ClsPub.isDate(DsBill.Tables[0].Rows[0]["HAccManagerDate"]).ToShortDateString();
                    omodel.HAccManagerNote = ClsPub.isStrNull(DsBill.Tables[0].Rows[0]["HAccManagerNote"]);
                    omodel.HLstManager = ClsPub.isStrNull(DsBill.Tables[0].Rows[0]["HLstManager"]);
                    omodel.HLstManagerDate = ClsPub.isDate(DsBill.Tables[0].Rows[0]["HLstManagerDate"]).ToShortDateString();
                    omodel.HLstManagerNote = ClsPub.isStrNull(DsBill.Tables[0].Rows[0]["HLstManagerNote"]);
                    omodel.HProdMan = ClsPub.isStrNull(DsBill.Tables[0].Rows[0]["HProdMan"]);
                    omodel.HProdManDate = ClsPub.isDate(DsBill.Tables[0].Rows[0]["HProdManDate"]).ToShortDateString();
                    omodel.HProdManNote = ClsPub.isStrNull(DsBill.Tables[0].Rows[0]["HProdManNote"]);
                    omodel.HStatus = ClsPub.isLong(DsBill.Tables[0].Rows[0]["HStatus"]);
                    sReturn = "显示单据成功！";
                    return true;
                }
            }
            catch (Exception er)
            {
                sReturn = er.Message;
                throw er;
            }
        }

        /// <summary>
        /// Deletes by the numeric HItemID and reports success whenever no exception is raised,
        /// whether or not a row matched.
        /// </summary>
        public   override bool DeleteBill(long lngBillKey, ref string sReturn) 
        {

            try
            {
                oCn.BeginTran();
                oCn.RunProc("Delete From Xs_SeSampleBill_Extend  where HItemID=" + lngBillKey.ToString());
                sReturn = "删除单据成功！";
                oCn.Commit();
                return true;
            }
            catch (Exception er)
            {
                sReturn = er.Message;
                oCn.RollBack();
                throw er;
            }
        }

        /// <summary>
        /// Runs without a transaction, so whatever the check procedure writes stays in place even
        /// if the next-checker step then fails.
        /// </summary>
        public  bool CheckBill(string lngBillKey,double  sMoney, string sHCheckItem, string sNote, ref string sReturn)
        {

            try
            {
                DataSet DsCheck, DsCheck2;
                string sCurUserName;
                sCurUserName = ClsPub.CurUserName ;
                // The money value is inserted without quotes; bill number, check item, note and
                // current user are passed as quoted text.
                DsCheck2 = oCn.RunProcReturn("exec h_p_Xs_SeSampleBill_Extend_Check '" + SqlText(lngBillKey) + "'," + sMoney.ToString() + ",'" + SqlText(sHCheckItem) + "','" + SqlText(sNote) + "','" + SqlText(sCurUserName) + "'", "Gy_Czygl");                    //这里重新审核
                if (DsCheck2.Tables[0].Rows.Count == 0)
                {
                    sReturn = "审核失败！";
                    return false;
                }
                else
                {
                    // The check procedure's first cell becomes the return message, and it is kept
                    // if the later step succeeds.
                    sReturn = ClsPub.isStrNull(DsCheck2.Tables[0].Rows[0][0]);
                }

                // Repeats the next-checker step from AddBill, using the same result-code rule.
                DsCheck = oCn.RunProcReturn("exec h_p_GetNextChecker_SeSample '" + SqlText(lngBillKey) + "'", "Gy_Czygl");
                if (DsCheck.Tables[0].Rows.Count == 0 || DsCheck == null)
                {
                    sReturn = "创建审核流失败！";
                    return false;
                }
                if (ClsPub.isLong(DsCheck.Tables[0].Rows[0][0]) != 99)
                {
                    sReturn = ClsPub.isStrNull (DsCheck.Tables[0].Rows[0][1]);
                    return false;
                }
                
                return true ;
              
            }

            catch (Exception er)
            {
                sReturn = er.Message;
                throw er;
            }
        }

		/// <summary>
		/// Marks the bill with the current user and server date, which hides it from ShowBill from
		/// then on.
		/// </summary>
		public  bool  CloseBill(string lngBillKey,ref  string sReturn)
		{

            try
            {
                string sCurUserName, sCurDate;
                sCurUserName = ClsPub.CurUserName;
                sCurDate = ClsPub.GetServerDate(-1);
                oCn.RunProc(" Update Xs_SeSampleBill_Extend set HBacker='" + SqlText(sCurUserName) + "',HBackDate='" + SqlText(sCurDate) + "' Where HBillNo='" + SqlText(lngBillKey) + "'");
                // The log entry is written after the update, with no transaction linking the two.
                ClsPub.Add_Log("", "退回产品需求单:" + lngBillKey, ClsPub.CurUserName);
                sReturn = "";
                return true;
            }
            catch (Exception er)
            {
                sReturn = er.Message;
                throw er;
            }
		}

    
    }
}
