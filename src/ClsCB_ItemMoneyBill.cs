/*
 * Loads and updates an expense bill made of a header row in CB_ItemMoneyBillMain and detail rows
 * in CB_ItemMoneyBillSub, both keyed by HInterID. ShowBill fills the omodel header and rebuilds
 * DetailColl from the database, so callers read both fields after a successful call. CheckBill_Tmp
 * and AbandonCheck_Tmp set and clear the checker name and date on CB_ItemMoneyBill_Tmp, matched by
 * HItemID. Each method reports an error both through the ref sReturn string and by rethrowing.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Model;
using SQLHelper;
using DBUtility ;
using Pub_Class;


namespace DAL
{
	public  class ClsCB_ItemMoneyBill: DBUtility.ClsXt_BaseBill
	{
		// 生成类实体
        public ClsCB_ItemMoneyBillMain omodel = new ClsCB_ItemMoneyBillMain();

        // 单据明细Model
        public List<ClsCB_ItemMoneyBillSub> DetailColl = new List<ClsCB_ItemMoneyBillSub>();


        /// <summary>
        /// 表头构造函数
        /// </summary>
        public ClsCB_ItemMoneyBill()
        {
            //与表头绑定
            MvarItemKeySub = "CB_ItemMoneyBillSub";

            //与表头绑定
            MvarItemKeySub2 = "";

            //与表头绑定
            MvarItemKeySub3 = "";

            //与表头绑定
            MvarItemKeySub4 = "";

            // These table names are stored for the base class. ShowBill writes its own table names
            // into its queries, so changing these keys does not change what ShowBill reads.
            MvarItemKey = "CB_ItemMoneyBillMain";
            MvarReportTitle = "费用单";
            BillType = "1802";

        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~ClsCB_ItemMoneyBill()
		{
            DetailColl = null;

		}

        /// <summary>
        /// 显示单据信息
        /// </summary>
        /// <param name="lngBillKey">单据编号</param>
        /// <param name="sReturn">返回值</param>
        /// <returns></returns>							  
        public override bool ShowBill(long lngBillKey,ref string sReturn)
        {

            DataSet Ds;
            DataSet Ds1;
            int i;
            try
            {
                // lngBillKey is appended as a number, so key 57 gives Where HInterID=57. Only the
                // first returned row is used as the header.
                Ds = this.oCn.RunProcReturn("Select * from CB_ItemMoneyBillMain Where HInterID=" + lngBillKey.ToString(), "CB_ItemMoneyBillMain");
                // A missing header stops here with a message and false. omodel and DetailColl keep
                // whatever an earlier call loaded.
                if (Ds.Tables[0].Rows.Count == 0)
                {
                    sReturn = "单据未找到！";
                    return false;
                }

                omodel.HInterID = Pub_Class.ClsPub.isLong(Ds.Tables[0].Rows[0]["HInterID"]);
                omodel.HBillNo = Pub_Class.ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HBillNo"]);
                // Convert.ToDateTime throws on a DBNull value, so HDate must be filled. The
                // exception reaches the catch below and is rethrown.
                omodel.HDate = Convert.ToDateTime(Ds.Tables[0].Rows[0]["HDate"]);
                omodel.HYear = Pub_Class.ClsPub.isLong(Ds.Tables[0].Rows[0]["HYear"]);
                omodel.HPeriod = Pub_Class.ClsPub.isLong(Ds.Tables[0].Rows[0]["HPeriod"]);
                omodel.HRemark = Pub_Class.ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HRemark"]);

                omodel.HEmpID = Pub_Class.ClsPub.isLong(Ds.Tables[0].Rows[0]["HEmpID"]);
                omodel.HDeptID = Pub_Class.ClsPub.isLong(Ds.Tables[0].Rows[0]["HDeptID"]);
                omodel.HRoomID = Pub_Class.ClsPub.isLong(Ds.Tables[0].Rows[0]["HRoomID"]);

                omodel.HICMOInterID = Pub_Class.ClsPub.isLong(Ds.Tables[0].Rows[0]["HICMOInterID"]);
                omodel.HICMOBillNo = Pub_Class.ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HICMOBillNo"]);

                // The period dates have the same precondition: a null HBeginDate or HEndDate
                // aborts the whole load.
                omodel.HBeginDate = Convert.ToDateTime(Ds.Tables[0].Rows[0]["HBeginDate"]);
                omodel.HEndDate = Convert.ToDateTime(Ds.Tables[0].Rows[0]["HEndDate"]);

          
                omodel.HExplanation = Pub_Class.ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HExplanation"]);
                omodel.HInnerBillNo = Pub_Class.ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HInnerBillNo"]);

                // Audit columns are kept as trimmed text rather than typed values.
                // DBNull.ToString() yields an empty string, so a bill that was never checked or
                // closed gets empty HChecker, HCloseDate and similar fields.
                omodel.HMaker = Ds.Tables[0].Rows[0]["HMaker"].ToString().Trim();
                omodel.HMakeDate = Ds.Tables[0].Rows[0]["HMakeDate"].ToString().Trim();
                omodel.HBackDate = Ds.Tables[0].Rows[0]["HBackDate"].ToString().Trim();
                omodel.HBacker = Ds.Tables[0].Rows[0]["HBacker"].ToString().Trim();
                omodel.HUpDateDate = Ds.Tables[0].Rows[0]["HUpDateDate"].ToString().Trim();
                omodel.HUpDater = Ds.Tables[0].Rows[0]["HUpDater"].ToString().Trim();
                omodel.HCheckDate = Ds.Tables[0].Rows[0]["HCheckDate"].ToString().Trim();
                omodel.HChecker = Ds.Tables[0].Rows[0]["HChecker"].ToString().Trim();
                omodel.HCloseDate = Ds.Tables[0].Rows[0]["HCloseDate"].ToString().Trim();
                omodel.HCloseMan = Ds.Tables[0].Rows[0]["HCloseMan"].ToString().Trim();
                omodel.HDeleteDate = Ds.Tables[0].Rows[0]["HDeleteDate"].ToString().Trim();
                omodel.HDeleteMan = Ds.Tables[0].Rows[0]["HDeleteMan"].ToString().Trim();


                // Detail rows are fetched by the same HInterID. A bill with no detail rows still
                // succeeds, with an empty DetailColl.
                Ds1 = this.oCn.RunProcReturn("Select * from CB_ItemMoneyBillSub Where HInterID=" + lngBillKey.ToString(), "CB_ItemMoneyBillSub");

                // Without this clear, showing a second bill on the same instance would append its
                // lines after the first bill's lines.
                DetailColl.Clear(); // 原来的明细内容要清空

                // 取主材
                for (i = 0; i < Ds1.Tables[0].Rows.Count; i++)
                {
                    // A new object is made for each row, so list entries are independent. They
                    // follow the order the rows come back in, which the query does not fix with
                    // ORDER BY.
                    ClsCB_ItemMoneyBillSub obilitem = new ClsCB_ItemMoneyBillSub();

                    obilitem.HInterID = Pub_Class.ClsPub.isLong(Ds1.Tables[0].Rows[i]["HInterID"]);
                    obilitem.HEntryID = Pub_Class.ClsPub.isLong(Ds1.Tables[0].Rows[i]["HEntryID"]);
                    obilitem.HItMoneyID = Pub_Class.ClsPub.isLong(Ds1.Tables[0].Rows[i]["HItMoneyID"]);
                    obilitem.HQty = Pub_Class.ClsPub.isDoule(Ds1.Tables[0].Rows[i]["HQty"]);
                    obilitem.HPrice = Pub_Class.ClsPub.isDoule(Ds1.Tables[0].Rows[i]["HPrice"]);
                    obilitem.HMoney = Pub_Class.ClsPub.isDoule(Ds1.Tables[0].Rows[i]["HMoney"]);
                    obilitem.HWaster = Pub_Class.ClsPub.isDoule(Ds1.Tables[0].Rows[i]["HWaster"]);
                    obilitem.HBeginBalance = Pub_Class.ClsPub.isDoule(Ds1.Tables[0].Rows[i]["HBeginBalance"]);
                    obilitem.HEndBalance = Pub_Class.ClsPub.isDoule(Ds1.Tables[0].Rows[i]["HEndBalance"]);
                    obilitem.HTimes = Pub_Class.ClsPub.isDoule(Ds1.Tables[0].Rows[i]["HTimes"]);
                    // The line date is also converted strictly and throws if null.
                    obilitem.HDate = Convert.ToDateTime(Ds1.Tables[0].Rows[i]["HDate"]);
                    obilitem.HRemark = Pub_Class.ClsPub.isStrNull(Ds1.Tables[0].Rows[i]["HRemark"]);

                    // HCloseMan, HSourceBillType and HSourceBillNo stay as trimmed text, so a null
                    // becomes an empty string.
                    obilitem.HCloseMan = Ds1.Tables[0].Rows[i]["HCloseMan"].ToString().Trim();
                    obilitem.HCloseType = Pub_Class.ClsPub.isBool(Ds1.Tables[0].Rows[i]["HCloseType"]);
                    obilitem.HSourceInterID = Pub_Class.ClsPub.isLong(Ds1.Tables[0].Rows[i]["HSourceInterID"]);
                    obilitem.HSourceEntryID = Pub_Class.ClsPub.isLong(Ds1.Tables[0].Rows[i]["HSourceEntryID"]);
                    obilitem.HSourceBillType = Ds1.Tables[0].Rows[i]["HSourceBillType"].ToString().Trim();
                    obilitem.HSourceBillNo = Ds1.Tables[0].Rows[i]["HSourceBillNo"].ToString().Trim();

                    obilitem.HRelationQty = Pub_Class.ClsPub.isDoule(Ds1.Tables[0].Rows[i]["HRelationQty"]);
                    obilitem.HRelationMoney = Pub_Class.ClsPub.isDoule(Ds1.Tables[0].Rows[i]["HRelationMoney"]);
                    
                    this.DetailColl.Add(obilitem);

                }



                sReturn = "显示单据成功！";
                return true;
            }
            catch (Exception err)
            {
                // The message goes into sReturn before the rethrow, so a caller that catches the
                // exception can still read it.
                sReturn = err.Message;
                throw err;
            }



        }



        /// <summary>
        /// 审核单据
        /// </summary>
        ///  <param name="lngBillKey">单据编号</param>
        /// <param name="sReturn">返回值</param>
        /// <returns></returns>
        public  bool CheckBill_Tmp(long lngBillKey,ref  string sReturn)
        {

            try
            {
                // 取当前操作员
                string sChecker;
                // The checker is the process-wide current user from ClsPub, not a parameter, so
                // the caller cannot choose who is recorded.
                sChecker = Pub_Class.ClsPub.CurUserName ;


               // The check date comes from the SQL Server clock via getdate(). The row is matched
               // on HItemID of the _Tmp table, and a key that matches no row still returns true
               // because the statement's result is not inspected.
               this.oCn.RunProc(" Update CB_ItemMoneyBill_Tmp set HChecker='" + (sChecker == null ? "" : sChecker.Replace("'", "''")) +  "',HCheckDate=getdate()  Where HItemID="  + lngBillKey.ToString());

                sReturn="";
                return true;
            }
            catch (Exception err)
            {
                sReturn=err.Message;
                throw err;
            }



        }

        /// <summary>
        /// 反审核单据
        /// </summary>
        ///  <param name="lngBillKey">单据编号</param>
        /// <param name="sReturn">返回值</param>
        /// <returns></returns>
        public bool AbandonCheck_Tmp(long lngBillKey,ref string sReturn)
        {
            try
            {
               // Reverses CheckBill_Tmp on the same row: the checker becomes an empty string and
               // the date becomes NULL. Like the check, it returns true even if no row has that
               // HItemID.
               this.oCn.RunProc(" Update CB_ItemMoneyBill_Tmp set HChecker='',HCheckDate=null Where HItemID=" + lngBillKey.ToString());

                sReturn="";

                return true;

          
            }
            catch (Exception err)
            {

                sReturn=err.Message;
                throw err;
            }

        }



	}
}
