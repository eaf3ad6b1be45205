/*
 * Runs the base-data classes from the M to Z range against a real database, mostly through
 * reflection. Each class is built by its short name from the DAL assembly. Its model is filled
 * field by field with distinct values, and what comes back is compared column by column with what
 * went in. Maintenance classes go through add, child add, code check, a renaming modify and
 * delete. Lookup classes with no maintenance class get their rows by raw insert. Price and
 * user-relation classes go through check, price load, batch change, abandon and replace-by-modify.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using Pub_Class;
using Xunit;

namespace DAL.Tests
{
    /// <summary>
    /// Base data M–Z: each lookup class against its own table, each maintenance class through add,
    /// find, code check, renumbering modify and delete; prices and user relations through check.
    /// </summary>
    public class GyBaseDataMZTests
    {
        /// <summary>
        /// Writes a public field by name; a name that is no such field makes GetField return null,
        /// so the call throws NullReferenceException instead of skipping the field.
        /// </summary>
        static void Set(object o, string sField, object oValue)
        {
            o.GetType().GetField(sField).SetValue(o, oValue);
        }

        static object Make(string sClass)
        {
            // Builds a DAL class from its short name, looked up under the DAL namespace in the
            // assembly that holds ClsGy_Model_Ctl; the class needs a parameterless constructor,
            // and an unknown name gives a null type, on which Activator.CreateInstance throws
            // ArgumentNullException.
            return Activator.CreateInstance(typeof(ClsGy_Model_Ctl).Assembly.GetType("DAL." + sClass));
        }

        // every model field gets its own value (text its name, numbers n+1, n+2, ..., flags n==0), so
        // a value written to or read from the wrong column, or not written, shows
        static object Fill(object oModel, string sCode, long lngParent, int n = 0)
        {
            // Flags are true only on a first fill (n 0); the modify step fills from 100, so every
            // bool flips to false and a modify that leaves a flag unwritten shows up.
            bool bFlag = n == 0;
            foreach (FieldInfo f in oModel.GetType().GetFields())
            {
                // n rises before each field, so values start at n+1 and no two fields share a
                // number: a long field reached third gets 3 on the add and 103 on the modify.
                n++;
                if (f.FieldType == typeof(string)) f.SetValue(oModel, f.Name + n);
                else if (f.FieldType == typeof(long)) f.SetValue(oModel, (long)n);
                else if (f.FieldType == typeof(int)) f.SetValue(oModel, n);
                else if (f.FieldType == typeof(double)) f.SetValue(oModel, n + 0.5);
                else if (f.FieldType == typeof(float)) f.SetValue(oModel, n + 0.5f);
                else if (f.FieldType == typeof(bool)) f.SetValue(oModel, bFlag);
                else if (f.FieldType == typeof(DateTime)) f.SetValue(oModel, new DateTime(2026, 1, n % 28 + 1));
            }
            // Key fields are set after the loop and overwrite what it wrote; HItemID 0 leaves the
            // ID to the store, and every model filled here must have all five fields or Set
            // throws.
            Set(oModel, "HItemID", 0L);
            Set(oModel, "HNumber", sCode);
            Set(oModel, "HParentID", lngParent);
            Set(oModel, "HEndFlag", bFlag);
            Set(oModel, "HStopflag", false);
            return oModel;
        }

        /// <summary>
        /// The code goes into the SQL text between quotes, so the codes passed here carry no quote.
        /// </summary>
        static DataTable Rows(string sTable, string sCode)
        {
            return DbTest.Query("Select * from " + sTable + " Where HNumber='" + sCode + "'");
        }

        // the model's fields that are columns of the table, as text, against the found record
        static void AssertSame(object oWant, string sTable, object oGot)
        {
            // The table is read only for its column list, which exists even when no row matches;
            // fields that are not columns are skipped, as is HItemID, which is 0 on the wanted
            // model.
            DataTable dt = Rows(sTable, (string)DbTest.Field(oWant, "HNumber"));
            List<string> lst = new List<string>();
            foreach (FieldInfo f in oWant.GetType().GetFields())
            {
                if (!dt.Columns.Contains(f.Name) || f.Name == "HItemID") continue;
                // oGot is either a raw DataRow or a found model; both are read by field name.
                object oValue = oGot is DataRow ? ((DataRow)oGot)[f.Name] : DbTest.Field(oGot, f.Name);
                // Values compare as text through Convert.ToString, so a number read back under
                // another numeric type still matches when it prints the same.
                if (Convert.ToString(f.GetValue(oWant)) != Convert.ToString(oValue))
                    lst.Add(f.Name + ": " + f.GetValue(oWant) + " / " + oValue);
            }
            // Asserting the joined list equals the empty string makes a failure print every
            // mismatched field with its wanted and found value at once.
            Assert.Equal("", string.Join("; ", lst));
        }

        // the record with this code through the lookup class, or straight from the table where the
        // class has no lookup
        static object Find(string sView, string sTable, string sCode)
        {
            // Classes with no lookup class (null view) fall back to the first raw row with the
            // code.
            if (sView == null)
            {
                DataTable dt = Rows(sTable, sCode);
                return dt.Rows.Count == 0 ? null : dt.Rows[0];
            }
            DBUtility.ClsGy_Base_View oView = (DBUtility.ClsGy_Base_View)Make(sView);
            // A failed lookup gives null, so callers can assert NotNull or Null; on success the
            // view's omodel field holds the found record.
            return oView.GetInfoByNumber(sCode) ? DbTest.Field(oView, "omodel") : null;
        }

        static long IDOf(object oFound)
        {
            // Reads HItemID from a raw row or a model alike, so IDOf serves both kinds of Find
            // result.
            return ClsPub.isLong(oFound is DataRow ? ((DataRow)oFound)["HItemID"] : DbTest.Field(oFound, "HItemID"));
        }

        static bool EndFlagOf(object oFound)
        {
            // Same for HEndFlag, the leaf mark the child add is expected to clear.
            return ClsPub.isBool(oFound is DataRow ? ((DataRow)oFound)["HEndFlag"] : DbTest.Field(oFound, "HEndFlag"));
        }

        /// <summary>
        /// Each case gives maintenance class, lookup class and table; the last four have no lookup
        /// class, so Find reads their table directly.
        /// </summary>
        [Theory]
        [InlineData("ClsGy_MaterTrait_Ctl", "ClsGy_MaterTrait_View", "Gy_MaterTrait")]
        [InlineData("ClsGy_Material_Ctl", "ClsGy_Material_View", "Gy_Material")]
        [InlineData("ClsGy_Model_Ctl", "ClsGy_Model_View", "Gy_Model")]
        [InlineData("ClsGy_OrderLev_Ctl", "ClsGy_OrderLev_View", "Gy_OrderLev")]
        [InlineData("ClsGy_PaperSort_Ctl", "ClsGy_PaperSort_View", "Gy_PaperSort")]
        [InlineData("ClsGy_Port_Ctl", "ClsGy_Port_View", "Gy_Port")]
        [InlineData("ClsGy_ProcComm_Ctl", "ClsGy_ProcComm_View", "Gy_ProcComm")]
        [InlineData("ClsGy_Process_Ctl", "ClsGy_Process_View", "Gy_Process")]
        [InlineData("ClsGy_ProdType_Ctl", "ClsGy_ProdType_View", "Gy_ProdType")]
        [InlineData("ClsGy_RepairCheck_Ctl", "ClsGy_RepairCheck_View", "Gy_RepairCheck")]
        [InlineData("ClsGy_Repair_Ctl", "ClsGy_Repair_View", "Gy_Repair")]
        [InlineData("ClsGy_RepairType_Ctl", "ClsGy_RepairType_View", "Gy_RepairType")]
        [InlineData("ClsGy_RoutingGroup_Ctl", "ClsGy_RoutingGroup_View", "Gy_RoutingGroup")]
        [InlineData("ClsGy_SecType_Ctl", "ClsGy_SecType_View", "Gy_SecType")]
        [InlineData("ClsGy_StockPlaceGroup_Ctl", "ClsGy_StockPlaceGroup_View", "Gy_StockPlaceGroup")]
        [InlineData("ClsGy_SupSort_Ctl", "ClsGy_SupSort_View", "Gy_SupSort")]
        [InlineData("ClsGy_Safety_Ctl", "ClsGy_Safety_View", "Gy_Safety")]
        [InlineData("ClsGy_ProductSpec_Ctl", "ClsGy_ProductSpec_View", "Gy_ProductSpec")]
        [InlineData("ClsGy_SupType_Ctl", "ClsGy_SupType_View", "Gy_SupType")]
        [InlineData("ClsGy_WorkType_Ctl", "ClsGy_WorkType_View", "Gy_WorkType")]
        [InlineData("ClsGy_Shifts_Ctl", null, "Gy_Shifts")]
        [InlineData("ClsGy_Source_Ctl", null, "Gy_Source")]
        [InlineData("ClsGy_StockPlace_Ctl", null, "Gy_StockPlace")]
        [InlineData("ClsXt_BillSourceSet_Ctl", null, "Xt_BillSourceSet")]
        public void AddFindModifyAndDelete(string sCtl, string sView, string sTable)
        {
            // The code this run's parent is keyed by; the child gets it with .01 added.
            string sCode = DbTest.NewCode("M");
            DBUtility.ClsGy_Base_Ctl oCtl = (DBUtility.ClsGy_Base_Ctl)Make(sCtl);
            // The model type is taken before the first fill so later fills can build fresh models
            // of the same type.
            Type tModel = DbTest.Field(oCtl, "oModel").GetType();
            // The first fill writes into the controller's own model, which AddNew saves; n 0 makes
            // it a leaf (HEndFlag true) at the top (parent 0).
            object oParent = Fill(DbTest.Field(oCtl, "oModel"), sCode, 0);
            Assert.True(oCtl.AddNew());
            // The raw row is checked first, apart from the lookup class, so saving is tested on
            // its own before reading is.
            AssertSame(oParent, sTable, Rows(sTable, sCode).Rows[0]);
            object oFound = Find(sView, sTable, sCode);
            Assert.NotNull(oFound);
            AssertSame(oParent, sTable, oFound);
            // The ID the store gave the parent; every later step goes by it.
            long lngParent = IDOf(oFound);
            Assert.True(EndFlagOf(oFound));

            // a child makes its parent a non-leaf
            Set(oCtl, "oModel", Fill(Activator.CreateInstance(tModel), sCode + ".01", lngParent));
            // The child's HParentID is the parent's ID, and its save must clear the parent's
            // HEndFlag, read again just after.
            Assert.True(oCtl.AddNew());
            Assert.False(EndFlagOf(Find(sView, sTable, sCode)));

            // a taken code is found with its ID, the record's own code is not taken
            Assert.True(oCtl.HavParentCode(sCode, 0));
            Assert.Equal(lngParent, (long)DbTest.Field(DbTest.Field(oCtl, "oModel"), "HItemID"));
            Assert.False(oCtl.HavParentCode(sCode, lngParent));

            // every field is rewritten, and a new code renames the child's code with it
            string sNew = DbTest.NewCode("N");
            // Filling from 100 gives every field a value that differs from the add's, every flag
            // false, and the new code sNew.
            oParent = Fill(Activator.CreateInstance(tModel), sNew, 0, 100);
            Set(oCtl, "oModel", oParent);
            // HOldNumber carries the old code, which ModifyByID needs to rename children: the old
            // code plus .01 must come out as sNew plus .01, while the old code finds nothing.
            Set(oCtl, "HOldNumber", sCode);
            Assert.True(oCtl.ModifyByID(lngParent));
            AssertSame(oParent, sTable, Find(sView, sTable, sNew));
            Assert.NotNull(Find(sView, sTable, sNew + ".01"));
            Assert.Null(Find(sView, sTable, sCode));

            // Child by code first, then parent by ID; afterwards neither the code nor, where a
            // lookup class exists, the ID finds the record.
            Assert.True(oCtl.DeleteByNumber(sNew + ".01"));
            Assert.True(oCtl.DeleteByID(lngParent));
            Assert.Null(Find(sView, sTable, sNew));
            if (sView != null)
                Assert.False(((DBUtility.ClsGy_Base_View)Make(sView)).GetInfoByID(lngParent));
        }

        /// <summary>
        /// Lookup classes tested without a maintenance class; their rows are written by raw insert.
        /// </summary>
        [Theory]
        [InlineData("ClsGy_Maintain_View", "Gy_Maintain")]
        [InlineData("ClsGy_MateNumRelation_View", "Gy_MateNumRelation")]
        [InlineData("ClsGy_MouldStock_View", "Gy_MouldStock")]
        [InlineData("ClsGy_PaymentMode_View", "Gy_PaymentMode")]
        [InlineData("ClsGy_PoStockStyle_View", "Gy_PoStockStyle")]
        [InlineData("ClsGy_Post_View", "Gy_Post")]
        [InlineData("ClsGy_ProcMul_View", "Gy_ProcMul")]
        [InlineData("ClsGy_ProcPriceRelaGroup_View", "Gy_ProcPriceRelaGroup")]
        [InlineData("ClsGy_ProcPriceRela_View", "Gy_ProcPriceRela")]
        [InlineData("ClsGy_Project_View", "Gy_Project")]
        [InlineData("ClsGy_SellType_View", "Gy_SellType")]
        [InlineData("ClsGy_SettleStyle_View", "Gy_SettleStyle")]
        [InlineData("ClsGy_StockOutStyle_View", "Gy_StockOutStyle")]
        [InlineData("ClsGy_SubsidyItem_View", "Gy_SubsidyItem")]
        [InlineData("ClsGy_SupStatus_View", "Gy_SupStatus")]
        [InlineData("ClsGy_SupTarget_View", "Gy_SupTarget")]
        [InlineData("ClsGy_Supplier_View", "Gy_Supplier")]
        [InlineData("ClsGy_Trade_View", "Gy_Trade")]
        [InlineData("ClsGy_UnitGroup_View", "Gy_UnitGroup")]
        [InlineData("ClsGy_Value_View", "Gy_Value")]
        [InlineData("ClsGy_WorkCenter_View", "Gy_WorkCenter")]
        [InlineData("ClsGy_Warehouse_View", "Gy_Warehouse")]
        public void FindByIDAndCode(string sView, string sTable)
        {
            string sCode = DbTest.NewCode("W");
            DBUtility.ClsGy_Base_View oView = (DBUtility.ClsGy_Base_View)Make(sView);
            // The expected model is a fresh instance of the view's own model type, filled as a
            // leaf at the top with this run's code.
            object oWant = Fill(Activator.CreateInstance(DbTest.Field(oView, "omodel").GetType()), sCode, 0);
            // Where 1=0 returns the table's columns with no rows, used to pick the model fields
            // that can be inserted.
            DataTable dt = DbTest.Query("Select * from " + sTable + " Where 1=0");
            List<string> lstCol = new List<string>(), lstValue = new List<string>();
            foreach (FieldInfo f in oWant.GetType().GetFields())
            {
                if (!dt.Columns.Contains(f.Name) || f.Name == "HItemID") continue;
                object oValue = f.GetValue(oWant);
                lstCol.Add(f.Name);
                // Bools go in as 1 or 0, every other value as quoted text; Fill's text is a field
                // name plus a number, with no quote to break the statement.
                lstValue.Add(oValue is bool ? ((bool)oValue ? "1" : "0") : "'" + Convert.ToString(oValue) + "'");
            }
            DbTest.Run("Insert into " + sTable + " (" + string.Join(",", lstCol) + ") values(" + string.Join(",", lstValue) + ")");

            Assert.True(oView.GetInfoByNumber(sCode));
            AssertSame(oWant, sTable, DbTest.Field(oView, "omodel"));
            // The ID is read from the model the code lookup loaded, and a fresh view is made so
            // the ID lookup cannot pass on what the first one left behind.
            long lngID = (long)DbTest.Field(DbTest.Field(oView, "omodel"), "HItemID");
            oView = (DBUtility.ClsGy_Base_View)Make(sView);
            Assert.True(oView.GetInfoByID(lngID));
            AssertSame(oWant, sTable, DbTest.Field(oView, "omodel"));

            // An unknown code and ID -1 must both give false.
            Assert.False(oView.GetInfoByNumber(sCode + "X"));
            Assert.False(oView.GetInfoByID(-1));
            // The inserted row is removed by its ID.
            DbTest.Run("Delete from " + sTable + " Where HItemID=" + lngID);
        }

        [Fact]
        public void PlanShiftsByDateAndSource()
        {
            // A random source ID of at least 1000000 keys every plan query below.
            long lngSource = new Random().Next(1000000, 2000000000);
            // The day as short-date text in the current culture, the form GetInfoByDate and Delete
            // take.
            string sDate = new DateTime(2026, 3, 5).ToShortDateString();
            ClsGy_PlanShifts_Ctl oCtl = new ClsGy_PlanShifts_Ctl();
            oCtl.oModel.HDate = new DateTime(2026, 3, 5);
            oCtl.oModel.HSourceID = lngSource;
            oCtl.oModel.HShiftsID = 3;
            oCtl.oModel.HOverTimes = 1.5f;
            Assert.True(oCtl.AddNew());
            // a second plan for the same source and day replaces the first
            oCtl.oModel.HShiftsID = 4;
            oCtl.oModel.HRemark = "夜班";
            Assert.True(oCtl.AddNew());
            // After two adds for the same source and day, only one row exists for the source.
            Assert.Single(DbTest.Query("Select * from Gy_PlanShifts Where HSourceID=" + lngSource).Rows);

            ClsGy_PlanShifts_View oView = new ClsGy_PlanShifts_View();
            Assert.True(oView.GetInfoByDate(lngSource, sDate));
            Assert.Equal(4, oView.omodel.HShiftsID);
            // Overtime 1.5 was not changed between the adds, so this checks that the second add
            // wrote the whole model.
            Assert.Equal(1.5f, oView.omodel.HOverTimes);
            Assert.Equal("夜班", oView.omodel.HRemark);
            Assert.Equal(new DateTime(2026, 3, 5), oView.omodel.HDate);
            // The next day has no plan.
            Assert.False(oView.GetInfoByDate(lngSource, new DateTime(2026, 3, 6).ToShortDateString()));

            // a source's capacity is its work center's hours
            string sCode = DbTest.NewCode("C");
            // A work center with 7.5 hours, and then a source pointing at it through HCenterID,
            // both under a new code.
            DbTest.Run("Insert into Gy_WorkCenter (HNumber,HName,HWorkTimes) values('" + sCode + "','中心',7.5)");
            long lngCenter = ClsPub.isLong(Rows("Gy_WorkCenter", sCode).Rows[0]["HItemID"]);
            DbTest.Run("Insert into Gy_Source (HNumber,HName,HCenterID) values('" + sCode + "','设备'," + lngCenter + ")");
            long lngSrc = ClsPub.isLong(Rows("Gy_Source", sCode).Rows[0]["HItemID"]);
            Assert.Equal(7.5f, oView.GetInfoBySource(lngSrc));
            // An unknown source gives 0 instead of failing.
            Assert.Equal(0f, oView.GetInfoBySource(-1));

            // Delete goes by source and day text, after which that day finds nothing.
            Assert.True(oCtl.Delete(lngSource, sDate));
            Assert.False(oView.GetInfoByDate(lngSource, sDate));
        }

        [Fact]
        public void ProcessByDepartment()
        {
            long lngDept = new Random().Next(1000000, 2000000000);
            string sCode = DbTest.NewCode("P");
            ClsGy_Process_Ctl oCtl = new ClsGy_Process_Ctl();
            oCtl.oModel.HNumber = sCode;
            oCtl.oModel.HName = "装配";
            oCtl.oModel.HDeptID = lngDept;
            Assert.True(oCtl.AddNew());
            ClsGy_Process_View oView = new ClsGy_Process_View();
            // GetInfoByDept finds the process by HDeptID; the next department up must find none.
            Assert.True(oView.GetInfoByDept(lngDept));
            Assert.Equal(sCode, oView.omodel.HNumber);
            Assert.False(oView.GetInfoByDept(lngDept + 1));
            Assert.True(oCtl.DeleteByNumber(sCode));
        }

        /// <summary>
        /// A price line for process 2, source 3 and department 4, valid from ten days back through
        /// today; HFlowFlag stays false, and HFixPrice is a quarter of the price, so 12.5 gives
        /// 3.125 and 16 gives 4, both exact in float.
        /// </summary>
        static Model.ClsGy_ProcPrice_Model Price(long lngMater, double dPrice)
        {
            Model.ClsGy_ProcPrice_Model oModel = new Model.ClsGy_ProcPrice_Model();
            oModel.HMaterID = lngMater;
            oModel.HProcID = 2;
            oModel.HSourceID = 3;
            oModel.HDeptID = 4;
            oModel.HBeginDate = DateTime.Today.AddDays(-10);
            oModel.HEndDate = DateTime.Today;
            oModel.HCostFlag = true;
            oModel.HPayFlag = true;
            oModel.HPrice = dPrice;
            oModel.HFixPrice = (float)dPrice / 4;
            oModel.HMaker = "tester";
            oModel.HMakeDate = DateTime.Today.ToShortDateString();
            return oModel;
        }

        static long LastID(string sTable, string sWhere)
        {
            // The highest HItemID matching the filter, taken as the row the last add wrote; the
            // filter is raw SQL text.
            return ClsPub.isLong(DbTest.Query("Select max(HItemID) HItemID from " + sTable + " Where " + sWhere).Rows[0]["HItemID"]);
        }

        [Fact]
        public void ProcPriceCheckLoadAndModify()
        {
            // The current user becomes the checker that CheckBill records.
            ClsPub.CurUserName = "tester";
            string sReturn = "";
            long lngMater = new Random().Next(1000000, 2000000000);
            ClsGy_ProcPrice_Ctl oCtl = new ClsGy_ProcPrice_Ctl();
            oCtl.DetailColl.Add(Price(lngMater, 12.5));
            // AddNew saves the lines in DetailColl; the new row's ID is then found by material.
            Assert.True(oCtl.AddNew());
            long lngFirst = LastID("Gy_ProcPrice", "HMaterID=" + lngMater);
            // ShowBill reloads DetailColl from the stored row; HFlowFlag, never set by Price, must
            // come back false.
            Assert.True(oCtl.ShowBill(lngFirst, ref sReturn));
            Assert.Single(oCtl.DetailColl);
            Assert.Equal(12.5, oCtl.DetailColl[0].HPrice);
            Assert.Equal(3.125, oCtl.DetailColl[0].HFixPrice);
            Assert.True(oCtl.DetailColl[0].HCostFlag);
            Assert.False(oCtl.DetailColl[0].HFlowFlag);
            Assert.Equal(DateTime.Today, oCtl.DetailColl[0].HEndDate);

            // only a checked price is in force; HFixPrice is the other price
            Assert.Equal(0, oCtl.LoadProcPrice(lngMater, 2, 3, true));
            Assert.True(oCtl.CheckBill(lngFirst, ref sReturn));
            // HFixPrice is changed straight in the table, so the false branch must read the column
            // as stored.
            DbTest.Run("Update Gy_ProcPrice set HFixPrice=3.25 Where HItemID=" + lngFirst);
            Assert.Equal(12.5, oCtl.LoadProcPrice(lngMater, 2, 3, true));
            Assert.Equal(3.25, oCtl.LoadProcPrice(lngMater, 2, 3, false));
            Assert.Equal(0, oCtl.LoadProcPrice(lngMater, 2, 4, true));

            // checking a new price stops the old one
            oCtl.DetailColl.Clear();
            oCtl.DetailColl.Add(Price(lngMater, 14));
            Assert.True(oCtl.AddNew());
            long lngSecond = LastID("Gy_ProcPrice", "HMaterID=" + lngMater);
            // Checking the second price records the checker and sets HStopflag on the first, so 14
            // becomes the loaded price.
            Assert.True(oCtl.CheckBill(lngSecond, ref sReturn));
            Assert.Equal("tester", DbTest.Query("Select HChecker from Gy_ProcPrice Where HItemID=" + lngSecond).Rows[0][0]);
            Assert.True(ClsPub.isBool(DbTest.Query("Select HStopflag from Gy_ProcPrice Where HItemID=" + lngFirst).Rows[0][0]));
            Assert.Equal(14, oCtl.LoadProcPrice(lngMater, 2, 3, true));
            // BatchModifyBill writes a new price into the checked row, loaded at once.
            Assert.True(oCtl.BatchModifyBill(lngSecond, 15.75, ref sReturn));
            Assert.Equal(15.75, oCtl.LoadProcPrice(lngMater, 2, 3, true));
            // Abandoning the check leaves no price in force, since the first stays stopped, so 0
            // loads.
            Assert.True(oCtl.AbandonCheck(lngSecond, ref sReturn));
            Assert.Equal(0, oCtl.LoadProcPrice(lngMater, 2, 3, true));

            // modify replaces the record with the lines
            oCtl.DetailColl.Clear();
            oCtl.DetailColl.Add(Price(lngMater, 16));
            // ModifyByID deletes the row under lngSecond and inserts the lines as new rows, so the
            // old ID is gone and the newest row for the material holds 16 and 16/4 = 4.
            Assert.True(oCtl.ModifyByID(lngSecond));
            Assert.Equal(0, DbTest.Query("Select * from Gy_ProcPrice Where HItemID=" + lngSecond).Rows.Count);
            Assert.Equal("16|4", string.Join("|", DbTest.Query("Select HPrice,HFixPrice from Gy_ProcPrice Where HItemID=" + LastID("Gy_ProcPrice", "HMaterID=" + lngMater)).Rows[0].ItemArray));
        }

        [Fact]
        public void ProcPriceModifyThatFailsAfterItsDeleteKeepsTheStoredRow()
        {
            // A fresh ID serves as the material key.
            long lngMater = DbTest.NewID();
            ClsGy_ProcPrice_Ctl oCtl = new ClsGy_ProcPrice_Ctl();
            oCtl.DetailColl.Add(Price(lngMater, 12.5));
            Assert.True(oCtl.AddNew());
            long lngID = LastID("Gy_ProcPrice", "HMaterID=" + lngMater);

            // the second line's price is no number, so its insert fails after the base delete
            oCtl.DetailColl.Add(Price(lngMater, double.NaN));
            // The modify must throw; afterwards the original row is still under its ID and is the
            // only one for the material, so the delete and the inserts stand or fall together.
            Assert.ThrowsAny<Exception>(() => oCtl.ModifyByID(lngID));
            Assert.Equal(1, DbTest.Count("Gy_ProcPrice", "HItemID=" + lngID));
            Assert.Equal(1, DbTest.Count("Gy_ProcPrice", "HMaterID=" + lngMater));
        }

        /// <summary>
        /// Three relation classes, each with its key column; ShowBill, CheckBill, AbandonCheck,
        /// BatchModifyBill and LoadProcPrice are reached by reflection on the class's own type.
        /// </summary>
        [Theory]
        [InlineData("ClsGy_UserGroupRelation_Ctl", "Gy_UserGroupRelation", "HGroupID")]
        [InlineData("ClsGy_UserCustomerRelation_Ctl", "Gy_UserCustomerRelation", "HCusID")]
        [InlineData("ClsGy_UserStockRelation_Ctl", "Gy_UserStockRelation", "HWHID")]
        public void UserRelationCheckLoadAndModify(string sCtl, string sTable, string sKey)
        {
            ClsPub.CurUserName = "tester";
            string sReturn = "";
            // The user code carries a quote, so storing and matching it must survive quoting; the
            // test's own filter doubles the quote.
            string sUser = DbTest.NewCode("u'");
            DBUtility.ClsGy_Base_Ctl oCtl = (DBUtility.ClsGy_Base_Ctl)Make(sCtl);
            System.Collections.IList lst = (System.Collections.IList)DbTest.Field(oCtl, "DetailColl");
            // The line type is DetailColl's single generic argument, so lines can be built without
            // naming the class.
            Type tLine = lst.GetType().GetGenericArguments()[0];
            // Builds a line for this user with the given key value.
            Func<long, object> Line = lngKey =>
            {
                object oLine = Activator.CreateInstance(tLine);
                Set(oLine, sKey, lngKey);
                Set(oLine, "HUserID", sUser);
                return oLine;
            };
            lst.Add(Line(7));
            lst.Add(Line(8));
            Assert.True(oCtl.AddNew());
            string sWhere = "HUserID='" + sUser.Replace("'", "''") + "'";
            Assert.Equal(2, DbTest.Query("Select * from " + sTable + " Where " + sWhere).Rows.Count);
            long lngFirst = LastID(sTable, sWhere + " and " + sKey + "=7");
            MethodInfo mShow = oCtl.GetType().GetMethod("ShowBill");
            // Reflection writes a ref argument back into the array, not into sReturn; the array
            // gives ShowBill a slot for it.
            object[] oArgs = new object[] { lngFirst, sReturn };
            Assert.True((bool)mShow.Invoke(oCtl, oArgs));
            // ShowBill replaces both added lines with the one stored row.
            Assert.Single(lst);
            Assert.Equal(7L, DbTest.Field(lst[0], sKey));
            Assert.Equal(sUser, DbTest.Field(lst[0], "HUserID"));

            // checking a second row for the same user and key stops the first
            Func<string, long, bool> Call = (sMethod, lngID) =>
                (bool)oCtl.GetType().GetMethod(sMethod).Invoke(oCtl, new object[] { lngID, sReturn });
            // Call builds a new array each time, so a message returned through ref is dropped.
            Assert.True(Call("CheckBill", lngFirst));
            lst.Clear();
            lst.Add(Line(7));
            Assert.True(oCtl.AddNew());
            long lngSecond = LastID(sTable, sWhere + " and " + sKey + "=7");
            Assert.True(Call("CheckBill", lngSecond));
            DataTable dt = DbTest.Query("Select HItemID,HStopflag,HChecker from " + sTable + " Where " + sWhere + " order by HItemID");
            // In ID order the rows are the first key-7 row, the key-8 row and the second key-7
            // row; the string lists them as first, second, key-8: the first is stopped with its
            // checker, the second is checked and in force, and the key-8 row is neither stopped
            // nor checked, so its checker prints empty.
            Assert.Equal("True tester, False tester, False ", ClsPub.isBool(dt.Rows[0][1]) + " " + dt.Rows[0][2] + ", "
                + ClsPub.isBool(dt.Rows[2][1]) + " " + dt.Rows[2][2] + ", " + ClsPub.isBool(dt.Rows[1][1]) + " " + dt.Rows[1][2]);

            // the price set in a batch is the one loaded for the row's material and process
            DbTest.Run("Update " + sTable + " set HMaterID=5,HProcID=6,HEndDate='2099-01-01' Where HItemID=" + lngSecond);
            // The row is given material 5, process 6 and an end date far ahead by hand; then
            // BatchModifyBill sets its price to 8.5.
            Assert.True((bool)oCtl.GetType().GetMethod("BatchModifyBill").Invoke(oCtl, new object[] { lngSecond, 8.5, sReturn }));
            MethodInfo mLoad = oCtl.GetType().GetMethod("LoadProcPrice");
            // LoadProcPrice takes material and process, and returns 8.5 while the row is checked
            // and 0 once the check is abandoned.
            Assert.Equal(8.5, (double)mLoad.Invoke(oCtl, new object[] { 5L, 6L }));
            Assert.True(Call("AbandonCheck", lngSecond));
            Assert.Equal(0.0, (double)mLoad.Invoke(oCtl, new object[] { 5L, 6L }));

            // an empty modify keeps the row; a modify replaces it with the lines
            lst.Clear();
            // With no lines, ModifyByID returns false.
            Assert.False(oCtl.ModifyByID(lngSecond));
            lst.Add(Line(9));
            // With one line, the old ID is gone and one key-9 row exists for the user.
            Assert.True(oCtl.ModifyByID(lngSecond));
            Assert.Equal(0, DbTest.Query("Select * from " + sTable + " Where HItemID=" + lngSecond).Rows.Count);
            Assert.Equal(1, DbTest.Query("Select * from " + sTable + " Where " + sWhere + " and " + sKey + "=9").Rows.Count);
        }
    }
}
