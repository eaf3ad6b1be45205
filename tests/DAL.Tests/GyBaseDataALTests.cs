/*
 * Exercises base-data controller (Ctl) and view classes against their own tables in the test
 * database. Controllers run through their shared base class from MemberData rows: each row holds a
 * factory, an optional setter for class-specific model fields, an SQL expression that reads those
 * fields back and the expected text. Views are checked by inserting a row in SQL, loading it by ID
 * and by code, and comparing a pipe-joined rendering of the model. Separate facts cover classes
 * with their own behaviour: print counts, monthly averages, a deduction item that adds a column,
 * and employees listed by group. Rows are found again through a fresh code or a random ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DBUtility;
using Model;
using Pub_Class;
using Xunit;

namespace DAL.Tests
{
    /// <summary>
    /// Base data A–L: lookups by ID and code, maintenance of the code tree, and the classes' own extras.
    /// </summary>
    public class GyBaseDataALTests
    {
        static long IDOf(string sTable, string sNumber)
        {
            // Rows[0] throws if no row has this code, which fails the test at that point.
            return Convert.ToInt64(DbTest.Query("select HItemID from " + sTable + " where HNumber='" + sNumber + "'").Rows[0][0]);
        }

        static string Value(string sTable, string sExpr, long lngID)
        {
            // sExpr goes into the select as written, so any expression the database accepts can
            // turn a value into text for comparison.
            return Convert.ToString(DbTest.Query("select " + sExpr + " from " + sTable + " where HItemID=" + lngID).Rows[0][0]);
        }

        static object[] Ctl(Func<ClsGy_Base_Ctl> Make, Action<ClsGy_Base_Model> SetExtra, string sExtra, string sExpected)
        {
            // A null SetExtra and null sExtra mean the class is checked on base fields only.
            return new object[] { Make, SetExtra, sExtra, sExpected };
        }

        public static IEnumerable<object[]> Ctls()
        {
            // Two fields are joined with concat, and casting to double keeps the text to the
            // value's own digits. For example, HScale 2 with HExchangeRate 6.5 reads back as
            // "2/6.5".
            yield return Ctl(() => new ClsGy_AreaSet_Ctl(), m => ((ClsGy_AreaSet_Model)m).HEnglishName = "East", "HEnglishName", "East");
            yield return Ctl(() => new ClsGy_CampaignType_Ctl(), null, null, null);
            yield return Ctl(() => new ClsGy_ClassTimePrjGroup_Ctl(), m => { ((ClsGy_ClassTimePrjGroup_Model)m).HDeptID = 7; ((ClsGy_ClassTimePrjGroup_Model)m).HGroupID = 9; }, "concat(HDeptID,'/',HGroupID)", "7/9");
            yield return Ctl(() => new ClsGy_Collect_Ctl(), m => ((ClsGy_Collect_Model)m).HBuildingID = 5, "HBuildingID", "5");
            yield return Ctl(() => new ClsGy_ComKind_Ctl(), null, null, null);
            yield return Ctl(() => new ClsGy_ComScope_Ctl(), null, null, null);
            yield return Ctl(() => new ClsGy_ComType_Ctl(), null, null, null);
            yield return Ctl(() => new ClsGy_ConkType_Ctl(), null, null, null);
            yield return Ctl(() => new ClsGy_CostCenter_Ctl(), m => ((ClsGy_CostCenter_Model)m).HAccFlag = 1, "HAccFlag", "1");
            yield return Ctl(() => new ClsGy_Currency_Ctl(), m => { ((ClsGy_Currency_Model)m).HScale = 2; ((ClsGy_Currency_Model)m).HExchangeRate = 6.5; }, "concat(HScale,'/',cast(HExchangeRate as double))", "2/6.5");
            yield return Ctl(() => new ClsGy_CusFrom_Ctl(), null, null, null);
            yield return Ctl(() => new ClsGy_CusImport_Ctl(), null, null, null);
            yield return Ctl(() => new ClsGy_CusType_Ctl(), null, null, null);
            yield return Ctl(() => new ClsGy_DisposeWay_Ctl(), null, null, null);
            yield return Ctl(() => new ClsGy_Dorm_Ctl(), m => ((ClsGy_Dorm_Model)m).HQty = 8, "HQty", "8");
            yield return Ctl(() => new ClsGy_Duty_Ctl(), m => ((ClsGy_Duty_Model)m).HUserGroupID = 3, "HUserGroupID", "3");
            yield return Ctl(() => new ClsGy_Energy_Ctl(), null, null, null);
            yield return Ctl(() => new ClsGy_EquipMent_Ctl(), m => { ((ClsGy_EquipMent_Model)m).HMadeMoney = 1500; ((ClsGy_EquipMent_Model)m).HStdPay = 2.5f; }, "concat(cast(HMadeMoney as double),'/',cast(HStdPay as double))", "1500/2.5");
            yield return Ctl(() => new ClsGy_ErrWorkPrice_Ctl(), m => ((ClsGy_ErrWorkPrice_Model)m).HPayMoney = 3.5f, "cast(HPayMoney as double)", "3.5");
            yield return Ctl(() => new ClsGy_EvaluateStatus_Ctl(), null, null, null);
            yield return Ctl(() => new ClsGy_ExpenseStatus_Ctl(), null, null, null);
            yield return Ctl(() => new ClsGy_Holiday_Ctl(), m => ((ClsGy_Holiday_Model)m).HHolidayDate = "2026-10-01", "date_format(HHolidayDate,'%Y-%m-%d')", "2026-10-01");
            yield return Ctl(() => new ClsGy_HouseType_Ctl(), m => ((ClsGy_HouseType_Model)m).HArea = 88.5, "cast(HArea as double)", "88.5");
            yield return Ctl(() => new ClsGy_InfoFrom_Ctl(), null, null, null);
            yield return Ctl(() => new ClsGy_ItemMoney_Ctl(), m => { ((ClsGy_ItemMoney_Model)m).HPrice = 12.5; ((ClsGy_ItemMoney_Model)m).HRate = 0.25; }, "concat(cast(HPrice as double),'/',cast(HRate as double))", "12.5/0.25");
        }

        /// <summary>
        /// Each class against its own table: add a parent and a child (the parent stops being a leaf),
        /// find a taken code, rename the parent (the child follows), delete by ID and by code.
        /// </summary>
        [Theory]
        [MemberData(nameof(Ctls))]
        public void CtlKeepsItsCodeTree(Func<ClsGy_Base_Ctl> Make, Action<ClsGy_Base_Model> SetExtra, string sExtra, string sExpected)
        {
            ClsGy_Base_Ctl oCtl = Make();
            // MvarItemKey serves as the table name in every SQL check below.
            string sTable = oCtl.MvarItemKey;
            // Taken by reflection from the concrete class and cast to the base model, so one body
            // serves every class. The same model object is reused for parent and child, so the
            // child keeps the parent's extra fields.
            ClsGy_Base_Model oModel = (ClsGy_Base_Model)oCtl.GetType().GetField("oModel").GetValue(oCtl);
            string sParent = DbTest.NewCode("A");
            oModel.HNumber = sParent;
            oModel.HName = "上级" + sParent;
            // The parent is added as a leaf. After the child is added, its HEndFlag must read 0.
            oModel.HEndFlag = true;
            if (SetExtra != null) SetExtra(oModel);
            Assert.True(oCtl.AddNew());
            long lngParent = IDOf(sTable, sParent);
            if (sExtra != null) Assert.Equal(sExpected, Value(sTable, sExtra, lngParent));

            oModel.HNumber = sParent + ".01";
            oModel.HName = "下级" + sParent;
            oModel.HParentID = lngParent;
            oModel.HLevel = 2;
            Assert.True(oCtl.AddNew());
            long lngChild = IDOf(sTable, sParent + ".01");
            // Adding 0 turns the flag into a number, so the text is "0" whatever the column type.
            Assert.Equal("0", Value(sTable, "HEndFlag+0", lngParent));
            Assert.Equal("2", Value(sTable, "HLevel", lngChild));

            // With 0 as the second argument the taken code is found and its ID loaded into
            // oModel.HItemID. Passing the row's own ID gives false, so a row never clashes with
            // itself.
            Assert.True(oCtl.HavParentCode(sParent, 0));
            Assert.Equal(lngParent, oModel.HItemID);
            Assert.False(oCtl.HavParentCode(sParent, lngParent));

            string sNew = DbTest.NewCode("B");
            oModel.HNumber = sNew;
            oModel.HName = "改名" + sParent;
            oModel.HParentID = 0;
            oModel.HLevel = 1;
            oModel.HEndFlag = false;
            // HOldNumber tells ModifyByID the code being replaced. The child's code then follows:
            // sParent.01 becomes sNew.01.
            oCtl.GetType().GetField("HOldNumber").SetValue(oCtl, sParent);
            Assert.True(oCtl.ModifyByID(lngParent));
            Assert.Equal("改名" + sParent, Value(sTable, "HName", lngParent));
            Assert.Equal(sNew + ".01", Value(sTable, "HNumber", lngChild));
            // The extra fields set by SetExtra are still on the model, so the modify writes them
            // back unchanged.
            if (sExtra != null) Assert.Equal(sExpected, Value(sTable, sExtra, lngParent));

            // The child is removed by code before the parent is removed by ID. The last query
            // confirms both are gone.
            Assert.True(oCtl.DeleteByNumber(sNew + ".01"));
            Assert.True(oCtl.DeleteByID(lngParent));
            Assert.Equal(0, DbTest.Query("select HItemID from " + sTable + " where HItemID in (" + lngParent + "," + lngChild + ")").Rows.Count);
        }

        static object[] View(Func<ClsGy_Base_View> Make, string sCols, string sVals, Func<ClsGy_Base_View, string> Show, string sExpected)
        {
            // Show renders the view's model as text. sExpected is both the extra fields' rendering
            // and the tail of the expected row.
            return new object[] { Make, sCols, sVals, Show, sExpected };
        }

        static string Base(ClsGy_Base_Model m)
        {
            // HEndFlag appears as C# bool text, True or False.
            return m.HItemID + "|" + m.HNumber + "|" + m.HName + "|" + m.HLevel + "|" + m.HEndFlag + "|" + m.HRemark;
        }

        const string BaseCols = "HNumber,HName,HLevel,HEndFlag,HRemark";
        /// <summary>
        /// {0} is the code, so code X gives 'X','名X',2,1,'备注'. sCols and sVals start with a comma
        /// to append extra columns, and are empty for classes with base fields only.
        /// </summary>
        const string BaseVals = "'{0}','名{0}',2,1,'备注'";

        public static IEnumerable<object[]> Views()
        {
            yield return View(() => new ClsGy_ArchivesArk_View(), "", "", v => Base(((ClsGy_ArchivesArk_View)v).omodel), "");
            yield return View(() => new ClsGy_AreaSet_View(), ",HEnglishName", ",'East'", v => Base(((ClsGy_AreaSet_View)v).omodel) + ((ClsGy_AreaSet_View)v).omodel.HEnglishName, "East");
            // The inserted 4, 'D4', 6 and 'BC' render back-to-back as "4D46BC".
            yield return View(() => new ClsGy_BadReason_View(), ",HDeptID,HDeptNumber,HProcID,HBarCode", ",4,'D4',6,'BC'", v => { var m = ((ClsGy_BadReason_View)v).omodel; return Base(m) + m.HDeptID + m.HDeptNumber + m.HProcID + m.HBarCode; }, "4D46BC");
            yield return View(() => new ClsGy_Bank_View(), ",HBankNo,HBankNoName", ",'622','行号'", v => { var m = ((ClsGy_Bank_View)v).omodel; return Base(m) + m.HBankNo + m.HBankNoName; }, "622行号");
            yield return View(() => new ClsGy_Car_View(), ",HFactoryID", ",12", v => Base(((ClsGy_Car_View)v).omodel) + ((ClsGy_Car_View)v).omodel.HFactoryID, "12");
            yield return View(() => new ClsGy_CareFor_View(), "", "", v => Base(((ClsGy_CareFor_View)v).omodel), "");
            yield return View(() => new ClsGy_ClassTimePrjGroup_View(), ",HDeptID,HGroupID", ",7,9", v => { var m = ((ClsGy_ClassTimePrjGroup_View)v).omodel; return Base(m) + m.HDeptID + "/" + m.HGroupID; }, "7/9");
            yield return View(() => new ClsGy_ComKind_View(), "", "", v => Base(((ClsGy_ComKind_View)v).omodel), "");
            yield return View(() => new ClsGy_ComScope_View(), "", "", v => Base(((ClsGy_ComScope_View)v).omodel), "");
            yield return View(() => new ClsGy_ComSort_View(), "", "", v => Base(((ClsGy_ComSort_View)v).omodel), "");
            yield return View(() => new ClsGy_ComType_View(), "", "", v => Base(((ClsGy_ComType_View)v).omodel), "");
            yield return View(() => new ClsGy_ConkReason_View(), ",HExplanation", ",'说明'", v => Base(((ClsGy_ConkReason_View)v).omodel) + ((ClsGy_ConkReason_View)v).omodel.HExplanation, "说明");
            yield return View(() => new ClsGy_CostCenter_View(), ",HAccFlag", ",1", v => Base(((ClsGy_CostCenter_View)v).omodel) + ((ClsGy_CostCenter_View)v).omodel.HAccFlag, "1");
            yield return View(() => new ClsGy_CusImport_View(), "", "", v => Base(((ClsGy_CusImport_View)v).omodel), "");
            yield return View(() => new ClsGy_CusStatus_View(), "", "", v => Base(((ClsGy_CusStatus_View)v).omodel), "");
            yield return View(() => new ClsGy_CusType_View(), "", "", v => Base(((ClsGy_CusType_View)v).omodel), "");
            yield return View(() => new ClsGy_Customer_View(), ",HShortName,HTaxRate,HCurID,HCusStatus,HCusTypeID", ",'简称',0.13,2,'正常',3", v => { var m = ((ClsGy_Customer_View)v).omodel; return Base(m) + m.HShortName + m.HTaxRate + m.HCurID + m.HCusStatus + m.HCusTypeID; }, "简称0.132正常3");
            yield return View(() => new ClsGy_Dorm_View(), ",HQty", ",6", v => Base(((ClsGy_Dorm_View)v).omodel) + ((ClsGy_Dorm_View)v).omodel.HQty, "6");
            yield return View(() => new ClsGy_Duty_View(), ",HUserGroupID", ",3", v => Base(((ClsGy_Duty_View)v).omodel) + ((ClsGy_Duty_View)v).omodel.HUserGroupID, "3");
            yield return View(() => new ClsGy_Energy_View(), "", "", v => Base(((ClsGy_Energy_View)v).omodel), "");
            yield return View(() => new ClsGy_EquipMent_View(), ",HMadeMoney,HStdPay", ",1500,2.5", v => Base(((ClsGy_EquipMent_View)v).omodel) + ((ClsGy_EquipMent_View)v).omodel.HMadeMoney + "/" + ((ClsGy_EquipMent_View)v).omodel.HStdPay, "1500/2.5");
            yield return View(() => new ClsGy_ErrType_View(), ",HBarCode", ",'BC'", v => Base(((ClsGy_ErrType_View)v).omodel) + ((ClsGy_ErrType_View)v).omodel.HBarCode, "BC");
            yield return View(() => new ClsGy_ErrWorkPrice_View(), ",HPayMoney", ",3.5", v => Base(((ClsGy_ErrWorkPrice_View)v).omodel) + ((ClsGy_ErrWorkPrice_View)v).omodel.HPayMoney, "3.5");
            yield return View(() => new ClsGy_EvaluateStatus_View(), "", "", v => Base(((ClsGy_EvaluateStatus_View)v).omodel), "");
            yield return View(() => new ClsGy_ExpenseStatus_View(), "", "", v => Base(((ClsGy_ExpenseStatus_View)v).omodel), "");
            yield return View(() => new ClsGy_Factory_View(), "", "", v => Base(((ClsGy_Factory_View)v).omodel), "");
            yield return View(() => new ClsGy_Group_View(), ",HEmpQty,HDeptID,HProcID,HDeptNumber,HBarCode", ",20,4,6,'D4','BC'", v => { var m = ((ClsGy_Group_View)v).omodel; return Base(m) + m.HEmpQty + m.HDeptID + m.HProcID + m.HDeptNumber + m.HBarCode; }, "2046D4BC");
            yield return View(() => new ClsGy_ICBomGroup_View(), "", "", v => Base(((ClsGy_ICBomGroup_View)v).omodel), "");
        }

        /// <summary>
        /// Each view against its own table: a row is found by ID and by code into the class's model;
        /// an unknown ID or code gives false.
        /// </summary>
        [Theory]
        [MemberData(nameof(Views))]
        public void ViewFindsByIDAndCode(Func<ClsGy_Base_View> Make, string sCols, string sVals, Func<ClsGy_Base_View, string> Show, string sExpected)
        {
            ClsGy_Base_View oView = Make();
            string sCode = DbTest.NewCode("C");
            // The row is written in plain SQL, so the view is tested without any Ctl class.
            DbTest.Run("insert into " + oView.MvarItemKey + " (" + BaseCols + sCols + ") values (" + string.Format(BaseVals, sCode) + sVals + ")");
            long lngID = IDOf(oView.MvarItemKey, sCode);
            // For ID 42 and code Cx, this is "42|Cx|名Cx|2|True|备注" followed by the extras.
            string sRow = lngID + "|" + sCode + "|名" + sCode + "|2|True|备注" + sExpected;

            Assert.True(oView.GetInfoByID(lngID));
            Assert.Equal(sRow, Show(oView));
            // A fresh view, so the lookup by code cannot pass on fields left over from the lookup
            // by ID.
            oView = Make();
            Assert.True(oView.GetInfoByNumber(sCode));
            Assert.Equal(sRow, Show(oView));
            // A negative ID and the code with "X" added match no row, so both lookups give false.
            Assert.False(oView.GetInfoByID(-lngID));
            Assert.False(oView.GetInfoByNumber(sCode + "X"));
            DbTest.Run("delete from " + oView.MvarItemKey + " where HItemID=" + lngID);
        }

        [Fact]
        public void ICBomGroupFindsOnlyActiveEndGroups()
        {
            string sCode = DbTest.NewCode("G");
            DbTest.Run("insert into Gy_ICBomGroup (HNumber,HName,HEndFlag) values ('" + sCode + "','组',0)");
            ClsGy_ICBomGroup_View oView = new ClsGy_ICBomGroup_View();
            // A group that is not an end group (HEndFlag 0) is not found by code.
            Assert.False(oView.GetInfoByNumber(sCode));
            DbTest.Run("update Gy_ICBomGroup set HEndFlag=1,HStopflag=1 where HNumber='" + sCode + "'");
            // An end group that is stopped is not found by ID either.
            Assert.False(oView.GetInfoByID(IDOf("Gy_ICBomGroup", sCode)));
        }

        [Fact]
        public void ICCardIsFoundByIDAndCardNumber()
        {
            string sCard = DbTest.NewCode("IC");
            DbTest.Run("insert into Gy_ICCard (HCardNo,HCardID,HEmpID,HMaker,HCardType,HMakeDate,HK3UserID) values ('" + sCard + "',77,5,'tester','员工卡','2026-01-05 08:30:00',16)");
            long lngID = Convert.ToInt64(DbTest.Query("select HItemID from Gy_ICCard where HCardNo='" + sCard + "'").Rows[0][0]);
            ClsGy_ICCard_View oView = new ClsGy_ICCard_View();
            Assert.True(oView.GetInfoByID(lngID));
            // HStopflag is not inserted and reads back False. HMakeDate is compared to the minute.
            Assert.Equal(sCard + "|77|5|tester|员工卡|2026-01-05 08:30|16|False", oView.omodel.HCardNo + "|" + oView.omodel.HCardID + "|" + oView.omodel.HEmpID + "|" + oView.omodel.HMaker + "|" + oView.omodel.HCardType + "|" + oView.omodel.HMakeDate.ToString("yyyy-MM-dd HH:mm") + "|" + oView.omodel.HK3UserID + "|" + oView.omodel.HStopflag);
            Assert.True(new ClsGy_ICCard_View().GetInfoByNumber(sCard));
            Assert.False(oView.GetInfoByNumber(sCard + "X"));
            Assert.False(oView.GetInfoByID(-lngID));
        }

        [Fact]
        public void BarCodePrintCountGrowsByOne()
        {
            string sCode = DbTest.NewCode("BC");
            DbTest.Run("insert into Gy_BarCodeBill (HNumber,HBarCode) values ('" + sCode + "','" + sCode + "')");
            long lngID = IDOf("Gy_BarCodeBill", sCode);
            ClsGy_BarCodeBill_Ctl oCtl = new ClsGy_BarCodeBill_Ctl();
            // Two calls on a freshly inserted row bring HPrintQty to 2.
            Assert.True(oCtl.Set_PrintQty(sCode));
            Assert.True(oCtl.Set_PrintQty(sCode));
            Assert.Equal("2", Value("Gy_BarCodeBill", "HPrintQty", lngID));
            Assert.True(oCtl.HavParentCode(sCode, 0));
            Assert.Equal(lngID, oCtl.oModel.HItemID);
            Assert.False(oCtl.HavParentCode(sCode, lngID));
            Assert.True(oCtl.DeleteByID(lngID));
            // After the delete, the code is free again.
            Assert.False(oCtl.HavParentCode(sCode, 0));
        }

        [Fact]
        public void MonthlyRecordsGiveTheGroupsAverage()
        {
            // Set before AddNew. This static is shared by every test in the run.
            ClsPub.CurUserName = "tester";
            long lngGroup = DbTest.NewID();
            string sMaker = DbTest.NewCode("M");
            ClsGy_ClassTimePrjSub_Ctl oCtl = new ClsGy_ClassTimePrjSub_Ctl();
            foreach (double dMoney in new double[] { 300, 500 })
            {
                // A new model on each pass, so the second record does not carry over fields from
                // the first.
                oCtl.oModel = new ClsGy_ClassTimePrjSub_Model { HInterID = lngGroup, HMaker = sMaker, HSumMoney = dMoney, HSumWorkTimes = 40, HRate = 1, HYear = 2026, HPeriod = 3 };
                Assert.True(oCtl.AddNew());
            }
            DataTable dt = DbTest.Query("select HEntryID from Gy_ClassTimePrjSub where HInterID=" + lngGroup + " order by HEntryID");
            long lngFirst = Convert.ToInt64(dt.Rows[0][0]);
            long lngSecond = Convert.ToInt64(dt.Rows[1][0]);

            oCtl.oModel = new ClsGy_ClassTimePrjSub_Model();
            Assert.True(oCtl.GetAvgMoney(2026, 3, lngGroup));
            // Money 300 and 500 with 40 hours each sum to 800 and 80, and 10 matches 800 / 80.
            Assert.Equal("800|80|10", oCtl.oModel.HSumMoney + "|" + oCtl.oModel.HSumWorkTimes + "|" + oCtl.oModel.HRate);
            // No record falls in period 4, so the call gives false.
            Assert.False(oCtl.GetAvgMoney(2026, 4, lngGroup));

            // another record with the same maker is a match, the record itself is not
            Assert.True(oCtl.HavSameNumber(lngFirst, sMaker));
            Assert.True(oCtl.DeleteByID(lngSecond));
            // Only the first record now has this maker, and its own ID is excluded from the check.
            Assert.False(oCtl.HavSameNumber(lngFirst, sMaker));
            Assert.True(oCtl.DeleteByID(lngFirst));
            // With both records gone, March has nothing left to average.
            Assert.False(oCtl.GetAvgMoney(2026, 3, lngGroup));
        }

        [Fact]
        public void DeductionItemAddsItsColumnToTheEmployees()
        {
            string sCode = DbTest.NewCode("D");
            string sColumn = "H" + sCode;
            ClsGy_DuSubsidyItem_Ctl oCtl = new ClsGy_DuSubsidyItem_Ctl();
            oCtl.oModel.HNumber = sCode;
            oCtl.oModel.HName = "餐补" + sCode;
            oCtl.oModel.HSno = 3;
            oCtl.oModel.HType = "补";
            oCtl.oModel.HCaption = "餐补";
            oCtl.oModel.HSQLColumnName = sColumn;
            oCtl.oModel.HDataType = "decimal";
            oCtl.oModel.HLength = 18;
            oCtl.oModel.HMustSave = true;
            oCtl.oModel.HTable = "Gy_Employee";
            try
            {
                Assert.True(oCtl.AddNew());
                // A where 1=0 select returns no rows but still fails if the column does not exist,
                // so this checks that AddNew created it.
                Assert.Equal(0, DbTest.Query("select " + sColumn + " from Gy_Employee where 1=0").Rows.Count);

                ClsGy_DuSubsidyItem_View oView = new ClsGy_DuSubsidyItem_View();
                Assert.True(oView.GetInfoByNumber(sCode));
                long lngID = oView.omodel.HItemID;
                Assert.Equal("3|补|餐补|" + sColumn + "|decimal|18|True|Gy_Employee", oView.omodel.HSno + "|" + oView.omodel.HType + "|" + oView.omodel.HCaption + "|" + oView.omodel.HSQLColumnName + "|" + oView.omodel.HDataType + "|" + oView.omodel.HLength + "|" + oView.omodel.HMustSave + "|" + oView.omodel.HTable);
                Assert.True(oCtl.HavParentCode(sCode, 0));

                oCtl.oModel = oView.omodel;
                oCtl.oModel.HSno = 4;
                oCtl.oModel.HType = "扣";
                oCtl.HOldNumber = sCode;
                // HSQLColumnName is unchanged, so the same column name is read back below.
                Assert.True(oCtl.ModifyByID(lngID));
                Assert.True(oView.GetInfoByID(lngID));
                Assert.Equal("4|扣|" + sColumn, oView.omodel.HSno + "|" + oView.omodel.HType + "|" + oView.omodel.HSQLColumnName);
                Assert.True(oCtl.DeleteByID(lngID));
                Assert.False(oView.GetInfoByID(lngID));
            }
            finally
            {
                // Runs even when an assert fails, so the added column does not stay on the shared
                // Gy_Employee. "if exists" also covers the case where AddNew never created it.
                DbTest.Run("alter table Gy_Employee drop column if exists " + sColumn);
            }
        }

        static ClsGy_Employee_Ctl NewEmployee(string sNumber, long lngGroup, long lngParent, bool bStop)
        {
            ClsGy_Employee_Ctl oCtl = new ClsGy_Employee_Ctl();
            Model.ClsGy_Employee_Model m = oCtl.oModel;
            m.HNumber = sNumber;
            m.HName = "职员" + sNumber;
            m.HParentID = lngParent;
            // Level 1 without a parent and level 2 under one.
            m.HLevel = lngParent == 0 ? 1 : 2;
            m.HEndflag = true;
            m.HStopflag = bStop;
            m.HGroupID = lngGroup;
            m.HEmpRate = 1.5;
            m.HCTPrjID = 8;
            m.HWorkTypeID = 9;
            m.HPostID = 4;
            m.HEmpType = "正式";
            m.HShiftFlag = true;
            m.HBasePay = 2500;
            m.HBirthDay = new DateTime(1990, 5, 6);
            // The twelve named date fields are set by reflection, each to 2026-01-05.
            foreach (string sDate in new[] { "HGradDate", "HInsuranceDate", "HContractBDate", "HContractEDate", "HJobCardEDate", "HCheckCardEDate", "HStayCardEDate", "HHealthCardEDate", "HDimissionDate", "HInComDate", "HSignDate", "HRelDate" })
                m.GetType().GetField(sDate).SetValue(m, new DateTime(2026, 1, 5));
            return oCtl;
        }

        /// <summary>
        /// Employees: add, look up with dates and flags, rename a parent with its child, list a group.
        /// </summary>
        [Fact]
        public void EmployeesAreKeptAndListedByGroup()
        {
            long lngGroup = DbTest.NewID();
            string sParent = DbTest.NewCode("E");
            ClsGy_Employee_Ctl oCtl = NewEmployee(sParent, lngGroup, 0, false);
            Assert.True(oCtl.AddNew());
            ClsGy_Employee_View oView = new ClsGy_Employee_View();
            Assert.True(oView.GetInfoByNumber(sParent));
            long lngParent = oView.omodel.HItemID;
            Model.ClsGy_Employee_Model m = oView.omodel;
            Assert.Equal("职员" + sParent + "|1|True|True|1990-05-06|2026-01-05|2500|" + lngGroup, m.HName + "|" + m.HLevel + "|" + m.HEndflag + "|" + m.HShiftFlag + "|" + m.HBirthDay.ToString("yyyy-MM-dd") + "|" + m.HInComDate.ToString("yyyy-MM-dd") + "|" + m.HBasePay + "|" + m.HGroupID);

            Assert.True(NewEmployee(sParent + ".01", lngGroup, lngParent, false).AddNew());
            // The second child is stopped, so it must be missing from the group list later.
            Assert.True(NewEmployee(sParent + ".02", lngGroup, lngParent, true).AddNew());
            Assert.True(oView.GetInfoByID(lngParent));
            // Adding the children made the parent stop being a leaf.
            Assert.False(oView.omodel.HEndflag);
            Assert.True(oCtl.HavParentCode(sParent, 0));
            Assert.False(oCtl.HavParentCode(sParent, lngParent));

            string sNew = DbTest.NewCode("F");
            // The loaded model is reused, so unchanged fields such as HBirthDay go back as they
            // were read.
            oCtl.oModel = oView.omodel;
            oCtl.oModel.HNumber = sNew;
            oCtl.oModel.HBasePay = 3000;
            oCtl.oModel.HSignStatus = true;
            oCtl.oModel.HSignDate = new DateTime(2026, 2, 3);
            oCtl.HOldNumber = sParent;
            Assert.True(oCtl.ModifyByID(lngParent));
            Assert.True(oView.GetInfoByID(lngParent));
            Assert.Equal(sNew + "|3000|1990-05-06|True|2026-02-03", oView.omodel.HNumber + "|" + oView.omodel.HBasePay + "|" + oView.omodel.HBirthDay.ToString("yyyy-MM-dd") + "|" + oView.omodel.HSignStatus + "|" + oView.omodel.HSignDate.ToString("yyyy-MM-dd"));

            // an employee still employed has no dismissal date and still loads
            DbTest.Run("update Gy_Employee set HDimissionDate=null,HGradDate=null where HItemID=" + lngParent);
            Assert.True(oView.GetInfoByID(lngParent));
            // A null date column loads as DateTime.MinValue.
            Assert.Equal(DateTime.MinValue, oView.omodel.HDimissionDate);
            // The child's code followed the parent's new code.
            Assert.True(oView.GetInfoByNumber(sNew + ".01"));

            // the group's active employees, in code order; a stopped one is left out
            Assert.True(oView.GetInfoByGroup(lngGroup));
            // The count of two is the parent and .01. The stopped .02 is left out.
            Assert.Equal(2, oView.oEmpList.Count);
            Assert.Equal(sNew + "|1.5|8|9|正式|4", oView.oEmpList[0].HNumber + "|" + oView.oEmpList[0].HEmpRate + "|" + oView.oEmpList[0].HCTPrjID + "|" + oView.oEmpList[0].HWorkTypeID + "|" + oView.oEmpList[0].HEmpType + "|" + oView.oEmpList[0].HPostID);
            Assert.Equal(sNew + ".01", oView.oEmpList[1].HNumber);
            Assert.False(oView.GetInfoByGroup(-lngGroup));
            // After the rename, the old code no longer exists.
            Assert.False(oView.GetInfoByNumber(sParent));

            // Removing by the random group ID clears all three employees.
            DbTest.Run("delete from Gy_Employee where HGroupID=" + lngGroup);
        }
    }
}
