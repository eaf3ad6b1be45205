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
        static object Get(object o, string sField)
        {
            return o.GetType().GetField(sField).GetValue(o);
        }

        static void Set(object o, string sField, object oValue)
        {
            o.GetType().GetField(sField).SetValue(o, oValue);
        }

        static object Make(string sClass)
        {
            return Activator.CreateInstance(typeof(ClsGy_Model_Ctl).Assembly.GetType("DAL." + sClass));
        }

        // every model field gets its own value (text its name, numbers n+1, n+2, ..., flags n==0), so
        // a value written to or read from the wrong column, or not written, shows
        static object Fill(object oModel, string sCode, long lngParent, int n = 0)
        {
            bool bFlag = n == 0;
            foreach (FieldInfo f in oModel.GetType().GetFields())
            {
                n++;
                if (f.FieldType == typeof(string)) f.SetValue(oModel, f.Name + n);
                else if (f.FieldType == typeof(long)) f.SetValue(oModel, (long)n);
                else if (f.FieldType == typeof(int)) f.SetValue(oModel, n);
                else if (f.FieldType == typeof(double)) f.SetValue(oModel, n + 0.5);
                else if (f.FieldType == typeof(float)) f.SetValue(oModel, n + 0.5f);
                else if (f.FieldType == typeof(bool)) f.SetValue(oModel, bFlag);
                else if (f.FieldType == typeof(DateTime)) f.SetValue(oModel, new DateTime(2026, 1, n % 28 + 1));
            }
            Set(oModel, "HItemID", 0L);
            Set(oModel, "HNumber", sCode);
            Set(oModel, "HParentID", lngParent);
            Set(oModel, "HEndFlag", bFlag);
            Set(oModel, "HStopflag", false);
            return oModel;
        }

        static DataTable Rows(string sTable, string sCode)
        {
            return DbTest.Query("Select * from " + sTable + " Where HNumber='" + sCode + "'");
        }

        // the model's fields that are columns of the table, as text, against the found record
        static void AssertSame(object oWant, string sTable, object oGot)
        {
            DataTable dt = Rows(sTable, (string)Get(oWant, "HNumber"));
            List<string> lst = new List<string>();
            foreach (FieldInfo f in oWant.GetType().GetFields())
            {
                if (!dt.Columns.Contains(f.Name) || f.Name == "HItemID") continue;
                object oValue = oGot is DataRow ? ((DataRow)oGot)[f.Name] : Get(oGot, f.Name);
                if (Convert.ToString(f.GetValue(oWant)) != Convert.ToString(oValue))
                    lst.Add(f.Name + ": " + f.GetValue(oWant) + " / " + oValue);
            }
            Assert.Equal("", string.Join("; ", lst));
        }

        // the record with this code through the lookup class, or straight from the table where the
        // class has no lookup
        static object Find(string sView, string sTable, string sCode)
        {
            if (sView == null)
            {
                DataTable dt = Rows(sTable, sCode);
                return dt.Rows.Count == 0 ? null : dt.Rows[0];
            }
            DBUtility.ClsGy_Base_View oView = (DBUtility.ClsGy_Base_View)Make(sView);
            return oView.GetInfoByNumber(sCode) ? Get(oView, "omodel") : null;
        }

        static long IDOf(object oFound)
        {
            return ClsPub.isLong(oFound is DataRow ? ((DataRow)oFound)["HItemID"] : Get(oFound, "HItemID"));
        }

        static bool EndFlagOf(object oFound)
        {
            return ClsPub.isBool(oFound is DataRow ? ((DataRow)oFound)["HEndFlag"] : Get(oFound, "HEndFlag"));
        }

        [Theory]
        [InlineData("ClsGy_MaterTrait_Ctl", "ClsGy_MaterTrait_View", "Gy_MaterTrait")]
        [InlineData("ClsGy_Material_Ctl", "ClsGy_Material_View", "Gy_Material")]
        [InlineData("ClsGy_Model_Ctl", "ClsGy_Model_View", "Gy_Model")]
        [InlineData("ClsGy_OrderLev_Ctl", "ClsGy_OrderLev_View", "Gy_OrderLev")]
        [InlineData("ClsGy_PaperSort_Ctl", "ClsGy_PaperSort_View", "Gy_PaperSort")]
        [InlineData("ClsGy_Port_Ctl", "ClsGy_Port_View", "Gy_Port")]
        [InlineData("ClsGy_ProcComm_Ctl", "ClsGy_ProcComm_View", "Gy_ProcComm")]
        [InlineData("ClsGy_Process_Ctl", "ClsGy_Process_View", "Gy_Process", "HFixPrice,HOverFixPrice")]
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
        public void AddFindModifyAndDelete(string sCtl, string sView, string sTable, string sKept = "")
        {
            string sCode = DbTest.NewCode("M");
            DBUtility.ClsGy_Base_Ctl oCtl = (DBUtility.ClsGy_Base_Ctl)Make(sCtl);
            Type tModel = Get(oCtl, "oModel").GetType();
            object oParent = Fill(Get(oCtl, "oModel"), sCode, 0);
            Assert.True(oCtl.AddNew());
            AssertSame(oParent, sTable, Rows(sTable, sCode).Rows[0]);
            object oFound = Find(sView, sTable, sCode);
            Assert.NotNull(oFound);
            AssertSame(oParent, sTable, oFound);
            long lngParent = IDOf(oFound);
            Assert.True(EndFlagOf(oFound));

            // a child makes its parent a non-leaf
            Set(oCtl, "oModel", Fill(Activator.CreateInstance(tModel), sCode + ".01", lngParent));
            Assert.True(oCtl.AddNew());
            Assert.False(EndFlagOf(Find(sView, sTable, sCode)));

            // a taken code is found with its ID, the record's own code is not taken
            Assert.True(oCtl.HavParentCode(sCode, 0));
            Assert.Equal(lngParent, (long)Get(Get(oCtl, "oModel"), "HItemID"));
            Assert.False(oCtl.HavParentCode(sCode, lngParent));

            // every field is rewritten (but those the class keeps on modify), and a new code renames
            // the child's code with it
            string sNew = DbTest.NewCode("N");
            object oOld = oParent;
            oParent = Fill(Activator.CreateInstance(tModel), sNew, 0, 100);
            Set(oCtl, "oModel", oParent);
            foreach (string sField in sKept.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                Set(oParent, sField, Get(oOld, sField));
            Set(oCtl, "HOldNumber", sCode);
            Assert.True(oCtl.ModifyByID(lngParent));
            AssertSame(oParent, sTable, Find(sView, sTable, sNew));
            Assert.NotNull(Find(sView, sTable, sNew + ".01"));
            Assert.Null(Find(sView, sTable, sCode));

            Assert.True(oCtl.DeleteByNumber(sNew + ".01"));
            Assert.True(oCtl.DeleteByID(lngParent));
            Assert.Null(Find(sView, sTable, sNew));
            if (sView != null)
                Assert.False(((DBUtility.ClsGy_Base_View)Make(sView)).GetInfoByID(lngParent));
        }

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
            object oWant = Fill(Activator.CreateInstance(Get(oView, "omodel").GetType()), sCode, 0);
            DataTable dt = DbTest.Query("Select * from " + sTable + " Where 1=0");
            List<string> lstCol = new List<string>(), lstValue = new List<string>();
            foreach (FieldInfo f in oWant.GetType().GetFields())
            {
                if (!dt.Columns.Contains(f.Name) || f.Name == "HItemID") continue;
                object oValue = f.GetValue(oWant);
                lstCol.Add(f.Name);
                lstValue.Add(oValue is bool ? ((bool)oValue ? "1" : "0") : "'" + Convert.ToString(oValue) + "'");
            }
            DbTest.Run("Insert into " + sTable + " (" + string.Join(",", lstCol) + ") values(" + string.Join(",", lstValue) + ")");

            Assert.True(oView.GetInfoByNumber(sCode));
            AssertSame(oWant, sTable, Get(oView, "omodel"));
            long lngID = (long)Get(Get(oView, "omodel"), "HItemID");
            oView = (DBUtility.ClsGy_Base_View)Make(sView);
            Assert.True(oView.GetInfoByID(lngID));
            AssertSame(oWant, sTable, Get(oView, "omodel"));

            Assert.False(oView.GetInfoByNumber(sCode + "X"));
            Assert.False(oView.GetInfoByID(-1));
            DbTest.Run("Delete from " + sTable + " Where HItemID=" + lngID);
        }
    }
}
