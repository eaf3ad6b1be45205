/*
 * xUnit tests run bill classes against live databases. Each test inserts rows with plain SQL
 * through DbTest, calls a bill method, then reads the tables back to check the result. NewBill
 * builds a header plus numbered lines for any ClsXt_BaseBill from its BillType, MvarItemKey and
 * MvarItemKeySub, and Value reads one cell. Several tests first set the static ClsPub.CurUserName
 * to "tester" and then expect that name in maker, checker or close columns. Bill numbers and marks
 * come from DbTest.NewCode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DBUtility;
using Model;
using Pub_Class;
using Xunit;

namespace DAL.Tests
{
    public class Bills1Tests
    {
        /// <summary>
        /// A saved bill of the class's tables: header with its number and lines 1..n; returns its HInterID.
        /// </summary>
        static long NewBill(ClsXt_BaseBill oBill, string sBillNo, int iLines, string sHeadCols = "", string sHeadVals = "", string sLineCols = "", string sLineVals = "")
        {
            // Header and lines share the ID from CreateBillID. Line i gets the remark "line"+i so
            // a loaded line can be matched to its HEntryID.
            string s = "";
            long lngID = ClsPub.CreateBillID(oBill.BillType, ref s);
            // Extra columns arrive as text that starts with a comma and are appended to the column
            // and value lists; for example ",HBeginDate,HEndDate" pairs with two quoted dates.
            DbTest.Run("insert into " + oBill.MvarItemKey + " (HInterID,HBillNo,HDate,HMaker" + sHeadCols + ") values ("
                + lngID + ",'" + sBillNo + "','2026-01-05','tester'" + sHeadVals + ")");
            for (int i = 1; i <= iLines; i++)
                DbTest.Run("insert into " + oBill.MvarItemKeySub + " (HInterID,HEntryID,HRemark" + sLineCols + ") values ("
                    + lngID + "," + i + ",'line" + i + "'" + sLineVals + ")");
            return lngID;
        }

        static string Value(string sTable, string sCol, string sWhere)
        {
            // Returns the first column of the first matching row as text, with DBNull as "".
            // Rows[0] throws when nothing matches.
            return ClsPub.isStrNull(DbTest.Query("select " + sCol + " from " + sTable + " where " + sWhere).Rows[0][0]);
        }

        /// <summary>
        /// Each case inserts two lines. iShownLines is the count DetailColl must hold after
        /// ShowBill, 0 where the test expects it to stay empty. The last case adds the two header
        /// date columns that its table takes.
        /// </summary>
        [Theory]
        [InlineData(typeof(ClsCrm_CusAppealResultBill), 2, "", "")]
        [InlineData(typeof(ClsCrm_CusCommemorateBill), 0, "", "")]
        [InlineData(typeof(ClsCrm_CusServiceBill), 0, "", "")]
        [InlineData(typeof(ClsCrm_CusServiceSurveyBill), 2, "", "")]
        [InlineData(typeof(ClsCrm_CustomerFile), 2, "", "")]
        [InlineData(typeof(ClsCrm_LinkNoteBill), 0, "", "")]
        [InlineData(typeof(ClsCrm_SellCampaignBill), 2, "", "")]
        [InlineData(typeof(ClsCrm_SellChanceBill), 0, "", "")]
        [InlineData(typeof(ClsCrm_WorkNoteBill), 0, "", "")]
        [InlineData(typeof(ClsOA_EmpMessageBill), 0, "", "")]
        [InlineData(typeof(ClsOA_FileChangeRequestBill), 2, "", "")]
        [InlineData(typeof(ClsHR_EmpDimissionBill), 2, "", "")]
        [InlineData(typeof(ClsPay_ErrWorkTimesSendBill), 2, "", "")]
        [InlineData(typeof(ClsYF_PayMentOtherBill), 2, "", "")]
        [InlineData(typeof(ClsCg_POOrderBill), 2, "", "")]
        [InlineData(typeof(ClsCg_PORequestBill), 2, "", "")]
        [InlineData(typeof(ClsCB_ItemMoneyBill), 2, ",HBeginDate,HEndDate", ",'2026-01-01','2026-01-31'")]
        public void ShowAndDeleteBill(Type tBill, int iShownLines, string sHeadCols, string sHeadVals)
        {
            ClsPub.CurUserName = "tester";
            ClsXt_BaseBill oBill = (ClsXt_BaseBill)Activator.CreateInstance(tBill);
            string sBillNo = DbTest.NewCode("B");
            // This class's lines also get an HDate column.
            string sLineCols = tBill == typeof(ClsCB_ItemMoneyBill) ? ",HDate" : "";
            long lngID = NewBill(oBill, sBillNo, 2, sHeadCols, sHeadVals, sLineCols, sLineCols == "" ? "" : ",'2026-01-05'");
            string sReturn = "";

            Assert.True(oBill.ShowBill(lngID, ref sReturn));
            // DbTest.Field reads a member by name, since the header and line types differ from
            // class to class.
            object oHead = DbTest.Field(oBill, "omodel");
            Assert.Equal(sBillNo, DbTest.Field(oHead, "HBillNo"));
            Assert.Equal(lngID, DbTest.Field(oHead, "HInterID"));
            Assert.Equal("tester", DbTest.Field(oHead, "HMaker"));
            Assert.Equal(new DateTime(2026, 1, 5), DbTest.Field(oHead, "HDate"));
            IList oLines = (IList)DbTest.Field(oBill, "DetailColl");
            Assert.Equal(iShownLines, oLines.Count);
            foreach (object oLine in oLines)
                Assert.Equal("line" + DbTest.Field(oLine, "HEntryID"), DbTest.Field(oLine, "HRemark"));

            // A negated ID names no saved bill, so ShowBill must fail with the not-found message.
            Assert.False(oBill.ShowBill(-lngID, ref sReturn));
            Assert.Equal("单据未找到！", sReturn);

            Assert.True(oBill.DeleteBill(lngID, ref sReturn));
            // After DeleteBill the header can no longer be shown, and no lines remain under the
            // ID.
            Assert.False(oBill.ShowBill(lngID, ref sReturn));
            Assert.Equal(0, DbTest.Count(oBill.MvarItemKeySub, "HInterID=" + lngID));
        }

        [Theory]
        [InlineData(typeof(ClsCB_MaterMoneyCost_D))]
        [InlineData(typeof(ClsCB_PayMoneyCost_D))]
        public void DeleteCostBill(Type tBill)
        {
            ClsXt_BaseBill oBill = (ClsXt_BaseBill)Activator.CreateInstance(tBill);
            long lngID = ClsPub.CreateBillID(oBill.BillType, ref ClsPub.sExeReturnInfo);
            // These bills get a header row only; the test checks that DeleteBill removes it.
            DbTest.Run("insert into " + oBill.MvarItemKey + " (HInterID,HBillNo) values (" + lngID + ",'" + DbTest.NewCode("C") + "')");
            string sReturn = "";
            Assert.True(oBill.DeleteBill(lngID, ref sReturn));
            Assert.Equal(0, DbTest.Count(oBill.MvarItemKey, "HInterID=" + lngID));
        }

        [Fact]
        public void FieldToChangeShowsHeaderByItemIDAndDeletes()
        {
            ClsOA_FieldToChange oBill = new ClsOA_FieldToChange();
            string sTable = DbTest.NewCode("T");
            DbTest.Run("insert into OA_FieldToChangeMain (HTableName,HFieldName) values ('" + sTable + "','HName')");
            // HItemID is assigned by the insert and read back through the unique table name.
            long lngID = ClsPub.isLong(Value("OA_FieldToChangeMain", "HItemID", "HTableName='" + sTable + "'"));
            // The lines' HInterID takes the header's HItemID value.
            DbTest.Run("insert into OA_FieldToChangeSub (HInterID,HEntryID,HRemark) values (" + lngID + ",1,'line1'),(" + lngID + ",2,'line2')");
            string sReturn = "";

            Assert.True(oBill.ShowBill(lngID, ref sReturn));
            // ShowBill finds the header by HItemID and its lines by HInterID.
            Assert.Equal(sTable, oBill.omodel.HTableName);
            Assert.Equal(2, oBill.DetailColl.Count);
            Assert.True(oBill.DeleteBill(lngID, ref sReturn));
            Assert.False(oBill.ShowBill(lngID, ref sReturn));
            Assert.Equal(0, DbTest.Count("OA_FieldToChangeSub", "HInterID=" + lngID));
        }

        [Fact]
        public void CounterWorkerFoundByID()
        {
            string sName = DbTest.NewCode("对手");
            // HInterID is assigned by the database and found again by the unique bill number.
            DbTest.Run("insert into Crm_CounterWorkerBillMain (HBillNo,HComName) values ('" + sName + "','" + sName + "')");
            long lngID = ClsPub.isLong(Value("Crm_CounterWorkerBillMain", "HInterID", "HBillNo='" + sName + "'"));
            ClsCrm_CounterWorkerBill_View oView = new ClsCrm_CounterWorkerBill_View();
            Assert.True(oView.GetInfoByID(lngID));
            Assert.Equal(sName, oView.omodel.HComName);
            Assert.Equal(lngID, oView.omodel.HInterID);
            Assert.False(oView.GetInfoByID(-lngID));
        }

        [Fact]
        public void SellChanceStatusAndChangeBill()
        {
            ClsPub.CurUserName = "tester";
            ClsCrm_SellChanceBill oBill = new ClsCrm_SellChanceBill();
            string sBillNo = DbTest.NewCode("SC");
            // The doubled quote in 'O''Neil' is stored as O'Neil and must reach the change bill
            // unchanged.
            long lngID = NewBill(oBill, sBillNo, 2, ",HChanceName,HSumMoney", ",'O''Neil',1200");
            string sReturn = "";

            // The status ends in a quote, so CheckBill_Status must store it intact.
            Assert.True(oBill.CheckBill_Status(lngID, "成交'", ref sReturn));
            Assert.True(oBill.ShowBill(lngID, ref sReturn));
            Assert.Equal("成交'", oBill.omodel.HChanceStatus);

            // The change bill is found through HSourceInterID and carries the source's number,
            // name, status and the current user as maker.
            Assert.True(oBill.ProcessPlanBill_Add(lngID.ToString(), ref sReturn));
            System.Data.DataRow oRow = DbTest.Query("select * from Crm_SellChanceChangeBillMain where HSourceInterID=" + lngID).Rows[0];
            Assert.Equal(sBillNo, oRow["HSourceBillNo"]);
            Assert.Equal("O'Neil", oRow["HChanceName"]);
            Assert.Equal("成交'", oRow["HChanceStatus"]);
            Assert.StartsWith("4011", oRow["HBillNo"].ToString());
            Assert.Equal("tester", oRow["HMaker"]);

            // a source that is not there gives the procedure's message and no change bill
            Assert.False(oBill.ProcessPlanBill_Add((-lngID).ToString(), ref sReturn));
            Assert.Equal("销售机会不存在！", sReturn);
            Assert.Equal(0, DbTest.Count("Crm_SellChanceChangeBillMain", "HSourceInterID=" + (-lngID)));
        }

        [Fact]
        public void EmpMessageReadByItsReceiverAndScheduleInfo()
        {
            ClsOA_EmpMessageBill oBill = new ClsOA_EmpMessageBill();
            // The receiver name contains a quote, which Replace doubles for the insert literal.
            string sReceiver = DbTest.NewCode("R'");
            long lngID = NewBill(oBill, DbTest.NewCode("M"), 0, ",HReceiveMan", ",'" + sReceiver.Replace("'", "''") + "'");
            string sReturn = "";

            // another user's opening leaves it unread; the receiver's marks it read
            ClsPub.CurUserName = "tester";
            // ShowBill by a user other than the receiver must leave HReadFlag false.
            Assert.True(oBill.ShowBill(lngID, ref sReturn));
            Assert.False(ClsPub.isBool(Value("OA_EmpMessageBillMain", "HReadFlag", "HInterID=" + lngID)));
            ClsPub.CurUserName = sReceiver;
            Assert.True(oBill.ShowBill(lngID, ref sReturn));
            Assert.True(ClsPub.isBool(Value("OA_EmpMessageBillMain", "HReadFlag", "HInterID=" + lngID)));
            // Reading also stamps HReadDate.
            Assert.NotEqual("", Value("OA_EmpMessageBillMain", "HReadDate", "HInterID=" + lngID));

            long lngICMO = DbTest.NewID();
            string sICMONo = DbTest.NewCode("WORK");
            // The group row and the ICMO row share one ID, which links the two databases.
            DbTest.Run("insert into Sc_ICMOSortBill_Group (HICMOInterID,HICMOBillNo,HSplitNO,HEmpID) values (" + lngICMO + ",'" + sICMONo + "','1',7)");
            // the plan date is the K3 production order's plan start
            DbTest.RunK3("insert into ICMO (FInterID,FBillNo,FPlanCommitDate) values (" + lngICMO + ",'" + sICMONo + "','2026-03-05')");
            Assert.True(oBill.GetICMOSortInfoByID(lngICMO, ref sReturn));
            // The description starts with the plan date in the client's short-date format,
            // followed by a CRLF.
            Assert.StartsWith("计划日期：" + new DateTime(2026, 3, 5).ToShortDateString() + "\r\n", oBill.omodel.HDescription);
            Assert.Contains("生产任务单号：" + sICMONo, oBill.omodel.HDescription);
            Assert.False(oBill.GetICMOSortInfoByID(-lngICMO, ref sReturn));
            Assert.Equal("单据未找到！", sReturn);
        }

        [Fact]
        public void FileChangeRequestKeepsWithinFileMoneyClosesAndChecks()
        {
            ClsPub.CurUserName = "tester";
            ClsOA_FileChangeRequestBill oBill = new ClsOA_FileChangeRequestBill();
            // CreateBillID only supplies a fresh ID for the file bill here.
            long lngFile = ClsPub.CreateBillID(oBill.BillType, ref ClsPub.sExeReturnInfo);
            string sFileNo = DbTest.NewCode("F");
            DbTest.Run("insert into OA_FileBillMain (HInterID,HFileNo,HMoney) values (" + lngFile + ",'" + sFileNo + "',1000)");
            DbTest.Run("insert into OA_FileBillSub (HInterID,HEntryID) values (" + lngFile + ",1),(" + lngFile + ",2)");
            // a saved change of 700 against the file
            long lngID = NewBill(oBill, DbTest.NewCode("FC"), 2, ",HFileInterID", "," + lngFile, ",HSourceInterID,HSourceBillNo,HRelationMoney", "," + lngFile + ",'" + sFileNo + "',350");
            string sReturn = "";

            oBill.omodel.HFileInterID = lngFile;
            List<ClsOA_FileChangeRequestBillSub> oLines = new List<ClsOA_FileChangeRequestBillSub>();
            // The blank-source line of 5000 is not counted against the file, since the checks
            // below depend only on the second line.
            oLines.Add(new ClsOA_FileChangeRequestBillSub { HSourceBillNo = "", HRelationMoney = 5000 });
            oLines.Add(new ClsOA_FileChangeRequestBillSub { HSourceBillNo = sFileNo, HSourceInterID = lngFile, HRelationMoney = 400 });
            // 700 saved + 400 = 1100 > 1000, so the save is refused with -2 and the file number is
            // named.
            Assert.Equal(-2, oBill.BeforeSaveBill(oLines, ref sReturn));
            Assert.Equal("变更金额已超出单据[" + sFileNo + "]金额！", sReturn);
            oLines[1].HRelationMoney = 300;
            // 700 + 300 = 1000 does not exceed the file money, so 0 is returned and HInnerBillNo
            // gets the file number.
            Assert.Equal(0, oBill.BeforeSaveBill(oLines, ref sReturn));
            Assert.Equal(sFileNo, oBill.omodel.HInnerBillNo);
            // re-saving the saved bill does not count its own stored lines again
            oBill.omodel.HInterID = lngID;
            oLines[1].HRelationMoney = 700;
            // With HInterID set, the saved 700 is left out, so 700 against 1000 passes.
            Assert.Equal(0, oBill.BeforeSaveBill(oLines, ref sReturn));

            // saving closes the source file bill and its lines, and stamps the bill's own lines
            Assert.True(oBill.AfterSaveBill(lngID, ref sReturn));
            Assert.Equal(2, DbTest.Count("OA_FileChangeRequestBillSub", "HInterID=" + lngID + " and HCloseMan='tester'"));
            // The file header must read status 4 and be closed, and both of its lines closed by
            // the user.
            Assert.Equal("4", Value("OA_FileBillMain", "HBillStatus", "HInterID=" + lngFile));
            Assert.True(ClsPub.isBool(Value("OA_FileBillMain", "HCloseType", "HInterID=" + lngFile)));
            Assert.Equal(2, DbTest.Count("OA_FileBillSub", "HInterID=" + lngFile + " and HCloseType1=1 and HCloseMan1='tester'"));

            // checking stamps the checker and removes the file bill
            Assert.True(oBill.CheckBill(lngID, lngFile, ref sReturn));
            Assert.True(oBill.ShowBill(lngID, ref sReturn));
            Assert.Equal("tester", oBill.omodel.HChecker);
            // After checking, no header or line of the file bill remains.
            Assert.Equal(0, DbTest.Count("OA_FileBillMain", "HInterID=" + lngFile));
            Assert.Equal(0, DbTest.Count("OA_FileBillSub", "HInterID=" + lngFile));
        }

        [Fact]
        public void ErrWorkTimesDeptGroupAndCheck()
        {
            ClsPub.CurUserName = "tester";
            ClsPay_ErrWorkTimesSendBill oBill = new ClsPay_ErrWorkTimesSendBill();
            long lngSource = ClsPub.CreateBillID(oBill.BillType, ref ClsPub.sExeReturnInfo);
            // The saved bill holds department 3 and group 4 on the source ID.
            long lngID = NewBill(oBill, DbTest.NewCode("EW"), 2, ",HSourceInterID,HDeptID,HGroupID", "," + lngSource + ",3,4");
            string sReturn = "";

            // the same department and team on the same source is taken by another bill, not by itself
            Assert.False(oBill.DeptGroup(3, 4, lngSource, 0, ref sReturn));
            Assert.Equal("存在相同部门班组，不允许保存！", sReturn);
            Assert.True(oBill.DeptGroup(3, 4, lngSource, lngID, ref sReturn));
            Assert.True(oBill.DeptGroup(3, 5, lngSource, 0, ref sReturn));

            Assert.True(oBill.CheckBill(lngID, ref sReturn));
            Assert.True(oBill.ShowBill(lngID, ref sReturn));
            Assert.Equal("tester", oBill.omodel.HChecker);
            // Checking sets HAccDate to the check date, and it must not stay MinValue.
            Assert.Equal(ClsPub.isDate(oBill.omodel.HCheckDate), oBill.omodel.HAccDate);
            Assert.NotEqual(DateTime.MinValue, oBill.omodel.HAccDate);
        }

        [Fact]
        public void ItemMoneyTmpCheckAndAbandon()
        {
            ClsPub.CurUserName = "tester";
            string sMark = DbTest.NewCode("K");
            // The unique mark in HChecker locates the new row's HItemID.
            DbTest.Run("insert into CB_ItemMoneyBill_Tmp (HChecker) values ('" + sMark + "')");
            long lngID = ClsPub.isLong(Value("CB_ItemMoneyBill_Tmp", "HItemID", "HChecker='" + sMark + "'"));
            ClsCB_ItemMoneyBill oBill = new ClsCB_ItemMoneyBill();
            string sReturn = "";

            Assert.True(oBill.CheckBill_Tmp(lngID, ref sReturn));
            Assert.Equal("tester", Value("CB_ItemMoneyBill_Tmp", "HChecker", "HItemID=" + lngID));
            Assert.NotEqual("", Value("CB_ItemMoneyBill_Tmp", "HCheckDate", "HItemID=" + lngID));
            // Abandoning clears HChecker and HCheckDate, which Value reads as "".
            Assert.True(oBill.AbandonCheck_Tmp(lngID, ref sReturn));
            Assert.Equal("", Value("CB_ItemMoneyBill_Tmp", "HChecker", "HItemID=" + lngID));
            Assert.Equal("", Value("CB_ItemMoneyBill_Tmp", "HCheckDate", "HItemID=" + lngID));
        }
    }
}
