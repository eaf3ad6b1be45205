/*
 * Maintains rows of A3_SellOutBill_CheckExtend and moves them through an approval chain run by
 * stored procedures. ShowBill, CheckBill and CloseBill find a row by bill number, and DeleteBill
 * finds it by HItemID. AddBill inserts the row and then asks h_p_GetNextChecker_SellOut for the
 * next checker inside one transaction, so if the chain cannot be set up the insert is undone.
 * CheckBill records one approver's decision and then asks the same procedure for the next checker.
 * ShowBill copies a single row into the shared omodel field, and CloseBill stamps a backer, which
 * hides the row from later ShowBill calls.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Pub_Class;
using Model;
using SQLHelper;


namespace DAL
{
    public class ClsA3_SellOutBill_CheckExtend_Ctl : DBUtility.ClsXt_BaseBill
    {
        //定义变量
        ClsCN oCn = new ClsCN();

        //定义单据主表
        public ClsA3_SellOutBill_CheckExtend_Model omodel = new ClsA3_SellOutBill_CheckExtend_Model();

        /// <summary>
        /// Registers the table name as the main item key, leaves all sub-table keys empty and sets
        /// the report title. Bill type and subtype are left empty.
        /// </summary>
        public ClsA3_SellOutBill_CheckExtend_Ctl()
        {
            MvarItemKeySub = "";
            MvarItemKeySub2 = "";
            MvarItemKeySub3 = "";
            MvarItemKeySub4 = "";
            MvarItemKey = "A3_SellOutBill_CheckExtend";
            MvarReportTitle = "发货评审会签表";
            BillType = "";
            HBillSubType = "";
        }

        /// <summary>
        /// Prepares text for use inside a SQL string literal. Null becomes an empty string and each
        /// single quote is doubled, so it's is written as it''s between the surrounding quotes.
        /// </summary>
        private static string SqlText(string s)
        {
            return s == null ? "" : s.Replace("'", "''");
        }

        public override bool ModifyBill(long lngBillKey, ref string sReturn)
        {
          return true;      
        }

        /// <summary>
        /// Returns true only when the insert succeeds and the checker procedure answers 99 in its
        /// first cell. Any other outcome rolls the insert back.
        /// </summary>
        public override bool AddBill(ref string sReturn)
        {
            try
            {
                oCn.BeginTran();

                // Text columns are quoted through SqlText, while HReceiveMoney and HStatus are
                // written unquoted as numeric literals. HItemID is not in the column list, so this
                // statement does not supply it.
                oCn.RunProc("Insert Into A3_SellOutBill_CheckExtend   (HBillNo,HCusNumber,HReceiveStatus,HReceiveType,HReceiveMoney,HRequester,HRequesterDate,HRequesterNote,HStatus)  values('" + SqlText(omodel.HBillNo) + "','" + SqlText(omodel.HCusNumber) + "','" + SqlText(omodel.HReceiveStatus) + "','" + SqlText(omodel.HReceiveType) + "'," + omodel.HReceiveMoney.ToString() + ",'" + SqlText(omodel.HRequester) + "','" + SqlText(omodel.HRequesterDate) + "','" + SqlText(omodel.HRequesterNote) + "'," + omodel.HStatus.ToString() + ") "  );
                // This call runs after the insert and before Commit, on the same connection and
                // inside the open transaction.
                DataSet ods = oCn.RunProcReturn("exec h_p_GetNextChecker_SellOut '" + SqlText(omodel.HBillNo) + "'", "Gy_Czygl");
                // An empty result means no approval chain was created. The fixed failure text is
                // returned and the insert is rolled back.
                if (ods.Tables[0].Rows.Count == 0)
                {
                    sReturn = "创建审核流失败！";
                    oCn.RollBack();
                    return false;
                }
                // The first column holds a result code and the second holds a message. Any code
                // other than 99, for example 0, makes the procedure's own message the return text.
                if (ClsPub.isLong(ods.Tables[0].Rows[0][0]) != 99)
                {
                    sReturn = ClsPub.isStrNull(ods.Tables[0].Rows[0][1]);
                    oCn.RollBack();
                    return false;
                }
                sReturn = "新增单据成功！";
                oCn.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // The error text is copied to sReturn and the transaction is rolled back before
                // the exception is passed on to the caller.
                sReturn = ex.Message;
                oCn.RollBack();
                throw (ex);
            }




        }

        /// <summary>
        /// Looks the bill up by bill number, whatever the parameter name suggests, and only while
        /// HBacker is null or empty. Once CloseBill has stamped a backer, this returns false with
        /// the not-found text.
        /// </summary>
        public bool ShowBill(string lngBillKey, ref string sReturn)
        {
            try
            {
                DataSet ods = oCn.RunProcReturn("Select * from A3_SellOutBill_CheckExtend Where HBillNo='" + SqlText(lngBillKey) + "' and isnull(HBacker,'')=''", "A3_SellOutBill_CheckExtend");
                if (ods.Tables[0].Rows.Count == 0)
                {
                    sReturn = "单据未找到！";
                    return false;
                }
                // Copies the first matching row into omodel through the ClsPub converters. If
                // several rows share the bill number, only the first one returned is used.
                omodel.HItemID = ClsPub.isLong(ods.Tables[0].Rows[0]["HItemID"]);
                omodel.HBillNo = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HBillNo"]);
                omodel.HCusNumber = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HCusNumber"]);
                omodel.HBacker = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HBacker"]);
                omodel.HBackDate = ClsPub.isDate(ods.Tables[0].Rows[0]["HBackDate"]);
                omodel.HReceiveMoney = ClsPub.isDoule(ods.Tables[0].Rows[0]["HReceiveMoney"]);
                omodel.HReceiveType = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HReceiveType"]);
                omodel.HReceiveStatus = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HReceiveStatus"]);
                omodel.HRequester = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HRequester"]);
                // The requester, account-manager and last-manager dates are stored on the model as
                // short date strings in the current culture's format. HBackDate stays a date
                // value.
                omodel.HRequesterDate = ClsPub.isDate(ods.Tables[0].Rows[0]["HRequesterDate"]).ToShortDateString();
                omodel.HRequesterNote = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HRequesterNote"]);
                omodel.HAccManager = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HAccManager"]);
                omodel.HAccManagerDate = ClsPub.isDate(ods.Tables[0].Rows[0]["HAccManagerDate"]).ToShortDateString();
                omodel.HAccManagerNote = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HAccManagerNote"]);
                omodel.HLstManager = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HLstManager"]);
                omodel.HLstManagerDate = ClsPub.isDate(ods.Tables[0].Rows[0]["HLstManagerDate"]).ToShortDateString();
                omodel.HLstManagerNote = ClsPub.isStrNull(ods.Tables[0].Rows[0]["HLstManagerNote"]);
                omodel.HStatus = ClsPub.isLong(ods.Tables[0].Rows[0]["HStatus"]);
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
        /// Deletes by HItemID, not by bill number, inside a transaction. The affected row count is
        /// not read, so a key that matches nothing still reports success.
        /// </summary>
        public override bool DeleteBill(long lngBillKey, ref string sReturn)
        {
            try
            {

                oCn.BeginTran();
                oCn.RunProc("Delete From A3_SellOutBill_CheckExtend  where HItemID=" + lngBillKey.ToString());

                sReturn = "删除单据成功！";

                oCn.Commit();
                return true;

            }
            catch (Exception ex)
            {
                sReturn = ex.Message;
                oCn.RollBack();
                throw (ex);
            }
        }


        /// <summary>
        /// Records one approval step and then asks for the next checker. Unlike AddBill, it opens
        /// no transaction, so the recorded step stays even when the next-checker call returns
        /// false.
        /// </summary>
        public bool CheckBill(string lngBillKey, DateTime sDate, string sHCheckItem, string sNote, ref string sReturn)
        {
            DataSet ods = null;
            DataSet ods2 = null;
            try
            {
                // The acting user is taken from the current session, not from a parameter.
                string sUser = ClsPub.CurUserName;

                // The date is sent as a short date string. The check item, the note and the user
                // are passed through SqlText.
                ods2 = oCn.RunProcReturn("exec h_p_A3_SellOutBillExtend_Check '" + SqlText(lngBillKey) + "','" + sDate.ToShortDateString() + "','" + SqlText(sHCheckItem) + "','" + SqlText(sNote) + "','" + SqlText(sUser) + "'", "Gy_Czygl");

                if (ods2.Tables[0].Rows.Count == 0)
                {
                    sReturn = "审核失败！";
                    return false;
                }

                // On success the return text is still this first cell, because the 99 branch below
                // does not overwrite it.
                sReturn = ClsPub.isStrNull(ods2.Tables[0].Rows[0][0]);

                ods = oCn.RunProcReturn("exec h_p_GetNextChecker_SellOut '" + SqlText(lngBillKey) + "'", "Gy_Czygl");
                if (ods.Tables[0].Rows.Count == 0 || ods == null)
                {
                    sReturn = "创建审核流失败！";
                    return false;
                }
                // As in AddBill, 99 in the first column lets the method return true. Any other
                // code returns the second column as the message.
                if (ClsPub.isLong(ods.Tables[0].Rows[0][0]) != 99)
                {
                    sReturn = ClsPub.isStrNull(ods.Tables[0].Rows[0][1]);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                sReturn = ex.Message;
                throw (ex);
            }
        }

        /// <summary>
        /// Writes the current user and the server date into HBacker and HBackDate for every row
        /// with this bill number, then adds a log entry. Success leaves sReturn empty.
        /// </summary>
        public bool CloseBill(string lngBillKey, ref string sReturn)
        {
            try
            {
                string sUser = ClsPub.CurUserName;
                string sMDate = ClsPub.GetServerDate(-1);

                oCn.RunProc(" Update A3_SellOutBill_CheckExtend set HBacker='" + SqlText(sUser) + "',HBackDate='" + SqlText(sMDate) + "' Where HBillNo='" + SqlText(lngBillKey) + "'");

                // The log text is a fixed prefix followed by the bill number, recorded under the
                // current user.
                ClsPub.Add_Log("", "退回发货单：" + lngBillKey, ClsPub.CurUserName);
                sReturn = "";
                return true;
            }
            catch (Exception ex)
            {
                sReturn = ex.Message;
                throw (ex);
            }
        }

    }


}
