/*
 * Reads and checks a process report bill stored in Sc_ProcessReportMain, with its lines in
 * Sc_ProcessReportSub; both tables are keyed by HInterID. ShowBill fills the public omodel with
 * the header row and rebuilds DetailColl from the line rows, so callers read the bill through
 * these two fields after it returns true. CheckBill works from the database rather than from those
 * fields. For every line it creates a new bill of type 3771 through a stored procedure, then
 * stamps the checker and check date on the header. Both methods use the oCn connection inherited
 * from ClsXt_BaseBill and pass messages back through the ref sReturn argument.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Pub_Class;
using SQLHelper;
using DBUtility;
using Model;

namespace DAL
{
    /// 类名:ClsSc_ProcessReport
    /// 文件名:ClsSc_ProcessReport.cs
    /// 程序说明:工序汇报单
    /// 创建日期:2011-12-3 14:16:42

    public class ClsSc_ProcessReport : ClsXt_BaseBill
    {
        #region 变量
        /// 主表对象
        public Model.ClsSc_ProcessReportMain omodel = new Model.ClsSc_ProcessReportMain();
        /// 子表对象
        public List<Model.ClsSc_ProcessReportSub> DetailColl = new List<Model.ClsSc_ProcessReportSub>();

        #endregion

        #region 初始化类
        /// <summary>
        /// These table keys drive the base bill class, and MvarItemKey is also the header table
        /// that CheckBill updates. Only the first sub-table is named; the other three keys are left
        /// empty.
        /// </summary>
        public ClsSc_ProcessReport()
        {
            base.MvarItemKeySub = "Sc_ProcessReportSub";
            base.MvarItemKeySub2 = "";    //子表2;
            base.MvarItemKeySub3 = "";     ///子表3;
            base.MvarItemKeySub4 = "";    //子表4;
            base.MvarItemKey = "Sc_ProcessReportMain";//主表;
            base.MvarReportTitle = "工序汇报单";
            // This is the report's own bill type code; the move bills created in CheckBill use a
            // separate type, 3771.
            base.BillType = "3714";
        }

        /// <summary>
        /// This runs only when the object is collected, and it only drops the reference to the line
        /// list.
        /// </summary>
        ~ClsSc_ProcessReport()
        {
            DetailColl = null;
        }
        #endregion

        #region 显示单据
        /// 显示工序汇报单
        /// 单据内码
        /// 提示信息
        /// 成功TRUE
        /// 流程：１、显示主表
        public override bool ShowBill(Int64 lngBillKey, ref string sReturn)
        {

            try
            {
                // lngBillKey is inserted as a bare number, such as HInterID=1001. This overload is
                // called without the shared return-info argument.
                System.Data.DataSet dstemp = oCn.RunProcReturn("Select * from Sc_ProcessReportMain Where HInterID=" + lngBillKey + "", "Sc_ProcessReportMain");
                // This early false return happens before DetailColl is touched, so the list still
                // holds the lines of any bill shown earlier, and omodel keeps its old values.
                if (dstemp.Tables[0].Rows.Count == 0)
                {
                    sReturn = "单据未找到！";
                    return false;
                }

                // omodel is reused rather than recreated, so each field assigned below is
                // overwritten while any model field not listed keeps its previous value. If the
                // key matched more than one row, only Rows[0] is used.
                omodel.HYear = ClsPub.isLong(dstemp.Tables[0].Rows[0]["HYear"]);
                omodel.HPeriod = ClsPub.isLong(dstemp.Tables[0].Rows[0]["HPeriod"]);
                omodel.HBillType = ClsPub.isStrNull(dstemp.Tables[0].Rows[0]["HBillType"]);
                omodel.HBillSubType = ClsPub.isStrNull(dstemp.Tables[0].Rows[0]["HBillSubType"]);
                omodel.HInterID = ClsPub.isLong(dstemp.Tables[0].Rows[0]["HInterID"]);
                omodel.HDate = ClsPub.isDate(dstemp.Tables[0].Rows[0]["HDate"]);
                omodel.HBillNo = ClsPub.isStrNull(dstemp.Tables[0].Rows[0]["HBillNo"]);
                omodel.HBillStatus = ClsPub.isInt(dstemp.Tables[0].Rows[0]["HBillStatus"]);
                omodel.HCheckItemNowID = ClsPub.isLong(dstemp.Tables[0].Rows[0]["HCheckItemNowID"]);
                omodel.HCheckItemNextID = ClsPub.isLong(dstemp.Tables[0].Rows[0]["HCheckItemNextID"]);
                omodel.HICMOInterID = ClsPub.isLong(dstemp.Tables[0].Rows[0]["HICMOInterID"]);
                omodel.HICMOBillNo = ClsPub.isStrNull(dstemp.Tables[0].Rows[0]["HICMOBillNo"]);
                omodel.HDeptID = ClsPub.isLong(dstemp.Tables[0].Rows[0]["HDeptID"]);
                omodel.HDeptNumber = ClsPub.isStrNull(dstemp.Tables[0].Rows[0]["HDeptNumber"]);
                omodel.HGroupID = ClsPub.isLong(dstemp.Tables[0].Rows[0]["HGroupID"]);
                omodel.HGroupNumber = ClsPub.isStrNull(dstemp.Tables[0].Rows[0]["HGroupNumber"]);
                omodel.HMaterID = ClsPub.isLong(dstemp.Tables[0].Rows[0]["HMaterID"]);
                omodel.HMaterNumber = ClsPub.isStrNull(dstemp.Tables[0].Rows[0]["HMaterNumber"]);
                omodel.HUnitID = ClsPub.isLong(dstemp.Tables[0].Rows[0]["HUnitID"]);
                omodel.HUnitNumber = ClsPub.isStrNull(dstemp.Tables[0].Rows[0]["HUnitNumber"]);
                omodel.HPlanQty = ClsPub.isDoule(dstemp.Tables[0].Rows[0]["HPlanQty"]);
                omodel.HInStockQty = ClsPub.isDoule(dstemp.Tables[0].Rows[0]["HInStockQty"]);
                omodel.HSumTimes = ClsPub.isSingle(dstemp.Tables[0].Rows[0]["HSumTimes"]);
                omodel.HExplanation = ClsPub.isStrNull(dstemp.Tables[0].Rows[0]["HExplanation"]);
                omodel.HRemark = ClsPub.isStrNull(dstemp.Tables[0].Rows[0]["HRemark"]);
                omodel.HInnerBillNo = ClsPub.isStrNull(dstemp.Tables[0].Rows[0]["HInnerBillNo"]);
                omodel.HBacker = ClsPub.isStrNull(dstemp.Tables[0].Rows[0]["HBacker"]);
                // The audit dates from here on (back, check, make, update, close, delete) are read
                // with isStrNull, so the model holds them as text; HDate above goes through isDate
                // instead.
                omodel.HBackDate = ClsPub.isStrNull(dstemp.Tables[0].Rows[0]["HBackDate"]);
                omodel.HChecker = ClsPub.isStrNull(dstemp.Tables[0].Rows[0]["HChecker"]);
                omodel.HCheckDate = ClsPub.isStrNull(dstemp.Tables[0].Rows[0]["HCheckDate"]);
                omodel.HMaker = ClsPub.isStrNull(dstemp.Tables[0].Rows[0]["HMaker"]);
                omodel.HMakeDate = ClsPub.isStrNull(dstemp.Tables[0].Rows[0]["HMakeDate"]);
                omodel.HUpDater = ClsPub.isStrNull(dstemp.Tables[0].Rows[0]["HUpDater"]);
                omodel.HUpDateDate = ClsPub.isStrNull(dstemp.Tables[0].Rows[0]["HUpDateDate"]);
                omodel.HCloseMan = ClsPub.isStrNull(dstemp.Tables[0].Rows[0]["HCloseMan"]);
                omodel.HCloseDate = ClsPub.isStrNull(dstemp.Tables[0].Rows[0]["HCloseDate"]);
                omodel.HCloseType = ClsPub.isBool(dstemp.Tables[0].Rows[0]["HCloseType"]);
                omodel.HDeleteMan = ClsPub.isStrNull(dstemp.Tables[0].Rows[0]["HDeleteMan"]);
                omodel.HDeleteDate = ClsPub.isStrNull(dstemp.Tables[0].Rows[0]["HDeleteDate"]);

                //显示子单据
                dstemp = oCn.RunProcReturn("Select * from Sc_ProcessReportSub Where HInterID=" + lngBillKey + "", "Sc_ProcessReportSub");
                // Clearing before the loop keeps a previous bill's lines out of the list. With no
                // line rows the bill still shows, with an empty DetailColl.
                DetailColl.Clear();
                for (int i = 0; i < dstemp.Tables[0].Rows.Count; i++)
                {
                    // Each row gets its own model object. Lines are added in whatever order the
                    // query yields, since the query has no ORDER BY.
                    Model.ClsSc_ProcessReportSub osubModel = new Model.ClsSc_ProcessReportSub();
                    osubModel.HInterID = ClsPub.isLong(dstemp.Tables[0].Rows[i]["HInterID"]);
                    osubModel.HEntryID = ClsPub.isLong(dstemp.Tables[0].Rows[i]["HEntryID"]);
                    osubModel.HMaterID = ClsPub.isLong(dstemp.Tables[0].Rows[i]["HMaterID"]);
                    osubModel.HMaterNumber = ClsPub.isStrNull(dstemp.Tables[0].Rows[i]["HMaterNumber"]);
                    osubModel.HProcID = ClsPub.isLong(dstemp.Tables[0].Rows[i]["HProcID"]);
                    osubModel.HProcNumber = ClsPub.isStrNull(dstemp.Tables[0].Rows[i]["HProcNumber"]);
                    osubModel.HEmpID = ClsPub.isLong(dstemp.Tables[0].Rows[i]["HEmpID"]);
                    osubModel.HEmpNumber = ClsPub.isStrNull(dstemp.Tables[0].Rows[i]["HEmpNumber"]);
                    osubModel.HSourceID = ClsPub.isLong(dstemp.Tables[0].Rows[i]["HSourceID"]);
                    osubModel.HRelBeginDate = ClsPub.isDate(dstemp.Tables[0].Rows[i]["HRelBeginDate"]);
                    osubModel.HRelEndDate = ClsPub.isDate(dstemp.Tables[0].Rows[i]["HRelEndDate"]);
                    osubModel.HTimes = ClsPub.isSingle(dstemp.Tables[0].Rows[i]["HTimes"]);
                    osubModel.HQty = ClsPub.isDoule(dstemp.Tables[0].Rows[i]["HQty"]);
                    osubModel.HCheckQty = ClsPub.isDoule(dstemp.Tables[0].Rows[i]["HCheckQty"]);
                    osubModel.HBadCount = ClsPub.isSingle(dstemp.Tables[0].Rows[i]["HBadCount"]);
                    osubModel.HWasterQty = ClsPub.isSingle(dstemp.Tables[0].Rows[i]["HWasterQty"]);
                    osubModel.HWasterQty2 = ClsPub.isSingle(dstemp.Tables[0].Rows[i]["HWasterQty2"]);
                    osubModel.HPrice = ClsPub.isDoule(dstemp.Tables[0].Rows[i]["HPrice"]);
                    osubModel.HMoney = ClsPub.isSingle(dstemp.Tables[0].Rows[i]["HMoney"]);
                    osubModel.HBadPrirce = ClsPub.isSingle(dstemp.Tables[0].Rows[i]["HBadPrirce"]);
                    osubModel.HBadMoney = ClsPub.isSingle(dstemp.Tables[0].Rows[i]["HBadMoney"]);
                    osubModel.HWasterPrice = ClsPub.isSingle(dstemp.Tables[0].Rows[i]["HWasterPrice"]);
                    osubModel.HWasterMoney = ClsPub.isSingle(dstemp.Tables[0].Rows[i]["HWasterMoney"]);
                    osubModel.HQualityRate = ClsPub.isSingle(dstemp.Tables[0].Rows[i]["HQualityRate"]);
                    osubModel.HSecUnitQty1 = ClsPub.isDoule(dstemp.Tables[0].Rows[i]["HSecUnitQty1"]);
                    osubModel.HSecUnitRate1 = ClsPub.isSingle(dstemp.Tables[0].Rows[i]["HSecUnitRate1"]);
                    osubModel.HSecUnitQty2 = ClsPub.isDoule(dstemp.Tables[0].Rows[i]["HSecUnitQty2"]);
                    osubModel.HSecUnitRate2 = ClsPub.isSingle(dstemp.Tables[0].Rows[i]["HSecUnitRate2"]);
                    osubModel.HUsingQty = ClsPub.isSingle(dstemp.Tables[0].Rows[i]["HUsingQty"]);
                    osubModel.HSelfBadCount = ClsPub.isSingle(dstemp.Tables[0].Rows[i]["HSelfBadCount"]);
                    osubModel.HPreBadCount = ClsPub.isSingle(dstemp.Tables[0].Rows[i]["HPreBadCount"]);
                    osubModel.HPayMentQty = ClsPub.isSingle(dstemp.Tables[0].Rows[i]["HPayMentQty"]);
                    osubModel.HOtherDeduct = ClsPub.isSingle(dstemp.Tables[0].Rows[i]["HOtherDeduct"]);
                    osubModel.HRelPay = ClsPub.isSingle(dstemp.Tables[0].Rows[i]["HRelPay"]);
                    osubModel.HOtherItem1 = ClsPub.isStrNull(dstemp.Tables[0].Rows[i]["HOtherItem1"]);
                    osubModel.HOtherItem2 = ClsPub.isStrNull(dstemp.Tables[0].Rows[i]["HOtherItem2"]);
                    osubModel.HOtherItem3 = ClsPub.isStrNull(dstemp.Tables[0].Rows[i]["HOtherItem3"]);
                    osubModel.HOtherItem4 = ClsPub.isStrNull(dstemp.Tables[0].Rows[i]["HOtherItem4"]);
                    osubModel.HOtherItem5 = ClsPub.isStrNull(dstemp.Tables[0].Rows[i]["HOtherItem5"]);
                    osubModel.HPackType = ClsPub.isStrNull(dstemp.Tables[0].Rows[i]["HPackType"]);
                    osubModel.HCheckEmpID = ClsPub.isLong(dstemp.Tables[0].Rows[i]["HCheckEmpID"]);
                    osubModel.HProcPlanInterID = ClsPub.isLong(dstemp.Tables[0].Rows[i]["HProcPlanInterID"]);
                    osubModel.HProcPlanEntryID = ClsPub.isLong(dstemp.Tables[0].Rows[i]["HProcPlanEntryID"]);
                    osubModel.HProcPlanBillNo = ClsPub.isStrNull(dstemp.Tables[0].Rows[i]["HProcPlanBillNo"]);
                    osubModel.HICMOInterID = ClsPub.isLong(dstemp.Tables[0].Rows[i]["HICMOInterID"]);
                    osubModel.HICMOBillNo = ClsPub.isStrNull(dstemp.Tables[0].Rows[i]["HICMOBillNo"]);
                    osubModel.HSeOrderInterID = ClsPub.isLong(dstemp.Tables[0].Rows[i]["HSeOrderInterID"]);
                    osubModel.HSeOrderEntryID = ClsPub.isLong(dstemp.Tables[0].Rows[i]["HSeOrderEntryID"]);
                    osubModel.HSeOrderBillNo = ClsPub.isStrNull(dstemp.Tables[0].Rows[i]["HSeOrderBillNo"]);
                    osubModel.HCloseMan = ClsPub.isStrNull(dstemp.Tables[0].Rows[i]["HCloseMan"]);
                    osubModel.HCloseType = ClsPub.isBool(dstemp.Tables[0].Rows[i]["HCloseType"]);
                    osubModel.HRemark = ClsPub.isStrNull(dstemp.Tables[0].Rows[i]["HRemark"]);
                    osubModel.HSourceInterID = ClsPub.isLong(dstemp.Tables[0].Rows[i]["HSourceInterID"]);
                    osubModel.HSourceEntryID = ClsPub.isLong(dstemp.Tables[0].Rows[i]["HSourceEntryID"]);
                    osubModel.HSourceBillNo = ClsPub.isStrNull(dstemp.Tables[0].Rows[i]["HSourceBillNo"]);
                    osubModel.HSourceBillType = ClsPub.isStrNull(dstemp.Tables[0].Rows[i]["HSourceBillType"]);
                    osubModel.HRelationQty = ClsPub.isDoule(dstemp.Tables[0].Rows[i]["HRelationQty"]);
                    osubModel.HRelationMoney = ClsPub.isDoule(dstemp.Tables[0].Rows[i]["HRelationMoney"]);
                    DetailColl.Add(osubModel);

                }


                sReturn = "显示单据成功！";
                return true;
            }
            catch (Exception ex)
            {
                // sReturn is a ref argument, so the caller's variable holds the error message when
                // the exception is rethrown. If the failure came after the header was read, omodel
                // already has the new header while DetailColl may be empty or partly filled.
                sReturn = ex.Message;
                throw ex;
            }
        }

        #endregion

        #region 审核
        /// 自动生成工序移动单
        /// 工序汇报单内码
        public bool CheckBill(Int64 lngBillKey, ref string sReturn)
        {
            System.Data.DataSet dstemp = new System.Data.DataSet();
            string sHBillNo = "";
            // sReturn starts empty, so the early false return below leaves the caller an empty
            // message.
            sReturn = "";
            bool iRet = true;
            try
            {
                // Apostrophes in the current user name are doubled because the name is quoted into
                // both the stored-procedure call and the update; a null name becomes empty.
                string sErp_UserName = (ClsPub.CurUserName ?? "").Replace("'", "''");
                // The check date comes from the server and is taken once, before any bill is
                // created.
                string sDate = ClsPub.GetServerDate();
                // Lines are read from the database, not from DetailColl, so CheckBill does not
                // depend on ShowBill having run first.
                dstemp = oCn.RunProcReturn("select * from Sc_ProcessReportSub where HInterID=" + lngBillKey + "", "Sc_ProcessReportSub");
                // With no lines, no bill is created and the header is not stamped as checked.
                if (dstemp == null || dstemp.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                Int64 lngBillKeyTemp = 0;
                for (int i = 0; i <= dstemp.Tables[0].Rows.Count - 1; i++)
                {
                    // Each line gets its own new bill ID and bill number for type 3771, so a
                    // report with three lines creates three move bills.
                    lngBillKeyTemp = ClsPub.CreateBillID("3771", ref ClsPub.sExeReturnInfo);
                    string sBillNo = ClsPub.CreateBillCode("3771", ref ClsPub.sExeReturnInfo, true);
                    // The stored procedure receives, in order: the report HInterID, the line's
                    // HEntryID, the new bill ID, the quoted new bill number and the quoted user
                    // name.
                    oCn.RunProc("exec h_p_Sc_ProcProdMoveBill_Add " + lngBillKey + "," + ClsPub.isLong(dstemp.Tables[0].Rows[i]["HEntryID"]) + "," + lngBillKeyTemp + ",'" + sBillNo + "','" + sErp_UserName + "'");
                    // Bill numbers accumulate with a trailing comma, so bills A1 and A2 give
                    // "A1,A2,".
                    sHBillNo += sBillNo + ",";


                }
                // The header is stamped only after every line has produced its move bill. If a
                // call above throws, nothing in this method removes the bills already created, and
                // the stamp is not written.
                oCn.RunProc(" Update " + base.MvarItemKey + " set HChecker='" + sErp_UserName + "',HCheckDate='" + sDate + "' Where HInterID=" + lngBillKey + "");
                sReturn = sHBillNo;
                // iRet is true on every path that reaches the end; failure shows up only as the
                // early false return or as an exception.
                iRet=true;
            }
            catch (System.Exception ex)
            {
                // The message is copied into the caller's sReturn before the exception is
                // rethrown.
                sReturn = ex.Message;
                throw ex;
            }
            return iRet;
        }
        #endregion
    }
}
