/*
 * Checks the lookup classes for outside systems, and the extension classes that store extra fields
 * for those systems' records. For a lookup, a row is inserted straight into the outside table; the
 * lookup must find it by ID and by code and give back its ID, code and name. Extension controllers
 * must replace their row on a second add, keyed by ID for K3 and by code for A3, and delete it by
 * that key. Further tests cover an extension's fields joining the outside record in a lookup, IF
 * employees listed by group, XF departments inserted through ClsCNK32, and a project group shown
 * with its lines.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DBUtility;
using Pub_Class;
using Xunit;

namespace DAL.Tests
{
    /// <summary>
    /// Lookups over the K3, A3, IF and XF stand-ins, and the program's own extensions of their records.
    /// </summary>
    public class K3A3IFXFTests
    {
        /// <summary>
        /// One MemberData row: a factory giving a new view, the outside table, its ID, code and
        /// name columns in that order, and a function that prints the found model as ID|code|name.
        /// </summary>
        static object[] View(Func<ClsGy_Base_View> Make, string sTable, string sCols, Func<ClsGy_Base_View, string> Show)
        {
            return new object[] { Make, sTable, sCols, Show };
        }

        /// <summary>
        /// K3 tables name their columns FItemID, FNumber and FName, the A3 and IF tables ID, Code
        /// and Name; tables that differ pass their own list.
        /// </summary>
        const string K3Cols = "FItemID,FNumber,FName";
        const string OutCols = "ID,Code,Name";

        /// <summary>
        /// Factories instead of views, so each case can make a fresh view for each lookup.
        /// </summary>
        public static IEnumerable<object[]> Views()
        {
            yield return View(() => new ClsK3_Currency_View(), "k3.t_Currency", "FCurrencyID,FNumber,FName", v => { var m = ((ClsK3_Currency_View)v).omodel; return m.HItemID + "|" + m.HNumber + "|" + m.HName; });
            yield return View(() => new ClsK3_Customer_View(), "k3.t_Organization", K3Cols, v => { var m = ((ClsK3_Customer_View)v).omodel; return m.HItemID + "|" + m.HNumber + "|" + m.HName; });
            yield return View(() => new ClsK3_EquipFile_View(), "k3.t_Equipment", K3Cols, v => { var m = ((ClsK3_EquipFile_View)v).omodel; return m.HItemID + "|" + m.HNumber + "|" + m.HName; });
            yield return View(() => new ClsK3_Group_View(), "k3.t_WorkGroup", K3Cols, v => { var m = ((ClsK3_Group_View)v).omodel; return m.HItemID + "|" + m.HNumber + "|" + m.HName; });
            yield return View(() => new ClsK3_MaterType_View(), "k3.t_ICItemGroup", K3Cols, v => { var m = ((ClsK3_MaterType_View)v).omodel; return m.HItemID + "|" + m.HNumber + "|" + m.HName; });
            yield return View(() => new ClsK3_Material_View(), "k3.t_ICItem", K3Cols, v => { var m = ((ClsK3_Material_View)v).omodel; return m.HItemID + "|" + m.HNumber + "|" + m.HName; });
            yield return View(() => new ClsK3_Property_View(), "k3.t_AuxItem", K3Cols, v => { var m = ((ClsK3_Property_View)v).omodel; return m.HItemID + "|" + m.HNumber + "|" + m.HName; });
            yield return View(() => new ClsK3_StockPlaceWeight_View(), "k3.t_StockPlaceWeight", K3Cols, v => { var m = ((ClsK3_StockPlaceWeight_View)v).omodel; return m.HItemID + "|" + m.HNumber + "|" + m.HName; });
            yield return View(() => new ClsK3_Unit_View(), "k3.t_MeasureUnit", "FMeasureUnitID,FNumber,FName", v => { var m = ((ClsK3_Unit_View)v).omodel; return m.HItemID + "|" + m.HNumber + "|" + m.HName; });
            // The K3 user's code column is FDescription.
            yield return View(() => new ClsK3_User_View(), "k3.t_User", "FUserID,FDescription,FName", v => { var m = ((ClsK3_User_View)v).omodel; return m.HItemID + "|" + m.HNumber + "|" + m.HName; });
            // The IF mould view reads the K3 mould table.
            yield return View(() => new ClsIF_Mould_View(), "k3.t_Mould", K3Cols, v => { var m = ((ClsIF_Mould_View)v).omodel; return m.HItemID + "|" + m.HNumber + "|" + m.HName; });
            yield return View(() => new ClsA3_Currency_View(), "a3.Currency", OutCols, v => { var m = ((ClsA3_Currency_View)v).omodel; return m.HItemID + "|" + m.HNumber + "|" + m.HName; });
            yield return View(() => new ClsA3_Customer_View(), "a3.Customer", OutCols, v => { var m = ((ClsA3_Customer_View)v).omodel; return m.HItemID + "|" + m.HNumber + "|" + m.HName; });
            yield return View(() => new ClsA3_Department_View(), "a3.Department", OutCols, v => { var m = ((ClsA3_Department_View)v).omodel; return m.HItemID + "|" + m.HNumber + "|" + m.HName; });
            yield return View(() => new ClsA3_Employee_View(), "a3.Employee", OutCols, v => { var m = ((ClsA3_Employee_View)v).omodel; return m.HItemID + "|" + m.HNumber + "|" + m.HName; });
            yield return View(() => new ClsA3_Material_View(), "a3.Material", OutCols, v => { var m = ((ClsA3_Material_View)v).omodel; return m.HItemID + "|" + m.HNumber + "|" + m.HName; });
            yield return View(() => new ClsA3_Supplier_View(), "a3.Supplier", OutCols, v => { var m = ((ClsA3_Supplier_View)v).omodel; return m.HItemID + "|" + m.HNumber + "|" + m.HName; });
            yield return View(() => new ClsA3_WareHouse_View(), "a3.Warehouse", OutCols, v => { var m = ((ClsA3_WareHouse_View)v).omodel; return m.HItemID + "|" + m.HNumber + "|" + m.HName; });
            yield return View(() => new ClsIF_Department_View(), "if_db.Department", OutCols, v => { var m = ((ClsIF_Department_View)v).omodel; return m.HItemID + "|" + m.HNumber + "|" + m.HName; });
            yield return View(() => new ClsIF_Employee_View(), "if_db.Employee", OutCols, v => { var m = ((ClsIF_Employee_View)v).omodel; return m.HItemID + "|" + m.HNumber + "|" + m.HName; });
            yield return View(() => new ClsIF_Group_View(), "if_db.WorkGroup", OutCols, v => { var m = ((ClsIF_Group_View)v).omodel; return m.HItemID + "|" + m.HNumber + "|" + m.HName; });
            yield return View(() => new ClsIF_Material_View(), "if_db.Material", OutCols, v => { var m = ((ClsIF_Material_View)v).omodel; return m.HItemID + "|" + m.HNumber + "|" + m.HName; });
            yield return View(() => new ClsIF_MouldStock_View(), "if_db.MouldStock", OutCols, v => { var m = ((ClsIF_MouldStock_View)v).omodel; return m.HItemID + "|" + m.HNumber + "|" + m.HName; });
            yield return View(() => new ClsIF_Process_View(), "if_db.Process", OutCols, v => { var m = ((ClsIF_Process_View)v).omodel; return m.HItemID + "|" + m.HNumber + "|" + m.HName; });
        }

        /// <summary>
        /// Each view finds its own system's record by ID and by code; an unknown ID or code gives false.
        /// </summary>
        [Theory]
        [MemberData(nameof(Views))]
        public void ViewFindsByIDAndCode(Func<ClsGy_Base_View> Make, string sTable, string sCols, Func<ClsGy_Base_View, string> Show)
        {
            // Column 0 is the ID, 1 the code and 2 the name; the insert gives only code and name,
            // so the ID comes from the table and is read back by code.
            string[] sCol = sCols.Split(',');
            string sNo = DbTest.NewCode("L");
            DbTest.Run("insert into " + sTable + " (" + sCol[1] + "," + sCol[2] + ") values('" + sNo + "','名" + sNo + "')");
            long lngID = ClsPub.isLong(DbTest.Query("select " + sCol[0] + " from " + sTable + " where " + sCol[1] + "='" + sNo + "'").Rows[0][0]);
            // The expected print: the ID, the code, then the name, joined by |.
            string sWant = lngID + "|" + sNo + "|名" + sNo;

            ClsGy_Base_View oView = Make();
            Assert.True(oView.GetInfoByID(lngID));
            Assert.Equal(sWant, Show(oView));
            // A new view for the code lookup, so the second check cannot reuse the first one's
            // model.
            oView = Make();
            Assert.True(oView.GetInfoByNumber(sNo));
            Assert.Equal(sWant, Show(oView));
            // The negated ID and the code with X added must find nothing.
            Assert.False(oView.GetInfoByID(-lngID));
            Assert.False(oView.GetInfoByNumber(sNo + "X"));
        }

        [Fact]
        public void XFDepartmentIsFoundByCodeInK32()
        {
            // The code is a number from NewID, so it parses back as the ID.
            string sNo = DbTest.NewID().ToString();
            // The row goes in through ClsCNK32's RunProc, not through DbTest.
            new SQLHelper.ClsCNK32().RunProc("insert into xf.Department (Code,Name) values('" + sNo + "','部门" + sNo + "')");
            ClsXF_Department_View oView = new ClsXF_Department_View();
            Assert.True(oView.GetInfoByNumber(sNo));
            Assert.Equal("部门" + sNo, oView.omodel.HName);
            // XF departments have no ID of their own: the ID is their code
            oView = new ClsXF_Department_View();
            // GetInfoByID takes the code as a number and fills HNumber with it.
            Assert.True(oView.GetInfoByID(long.Parse(sNo)));
            Assert.Equal(sNo, oView.omodel.HNumber);
            Assert.False(oView.GetInfoByNumber(sNo + "X"));
            Assert.False(oView.GetInfoByID(-1));
        }

        /// <summary>
        /// One MemberData row: a controller, its extension table, the column the tag is written to
        /// (null where the model has no such field), and an action that sets ID, code and tag on
        /// the controller's model.
        /// </summary>
        static object[] Ctl(ClsGy_Base_Ctl oCtl, string sTable, string sTagCol, Action<ClsGy_Base_Ctl, long, string, string> Fill)
        {
            return new object[] { oCtl, sTable, sTagCol, Fill };
        }

        public static IEnumerable<object[]> Ctls()
        {
            yield return Ctl(new ClsK3_Customer_Ctl(), "K3_Customer_Extend", "HBarCode", (c, id, no, tag) => { var m = ((ClsK3_Customer_Ctl)c).oModel; m.HItemID = id; m.HNumber = no; m.HBarCode = tag; });
            // HProcID is a number, so the tag is parsed; the tags passed are 1 and 2.
            yield return Ctl(new ClsK3_Department_Ctl(), "K3_Department_Extend", "HProcID", (c, id, no, tag) => { var m = ((ClsK3_Department_Ctl)c).oModel; m.HItemID = id; m.HNumber = no; m.HProcID = long.Parse(tag); });
            yield return Ctl(new ClsK3_Group_Ctl(), "K3_Group_Extend", "HBarCode", (c, id, no, tag) => { var m = ((ClsK3_Group_Ctl)c).oModel; m.HItemID = id; m.HNumber = no; m.HBarCode = tag; });
            yield return Ctl(new ClsK3_Material_Ctl(), "K3_Material_Extend", "HBarCode", (c, id, no, tag) => { var m = ((ClsK3_Material_Ctl)c).oModel; m.HItemID = id; m.HNumber = no; m.HBarCode = tag; });
            yield return Ctl(new ClsK3_Mould_Ctl(), "K3_Mould_Extend", "HhgNumber", (c, id, no, tag) => { var m = ((ClsK3_Mould_Ctl)c).oModel; m.HItemID = id; m.HNumber = no; m.HhgNumber = tag; });
            yield return Ctl(new ClsK3_Process_Ctl(), "K3_Process_Extend", "HBarCode", (c, id, no, tag) => { var m = ((ClsK3_Process_Ctl)c).oModel; m.HItemID = id; m.HNumber = no; m.HBarCode = tag; });
            yield return Ctl(new ClsK3_SellStyle_Ctl(), "K3_SellStyle_Extend", "HRemark", (c, id, no, tag) => { var m = ((ClsK3_SellStyle_Ctl)c).oModel; m.HItemID = id; m.HNumber = no; m.HRemark = tag; });
            yield return Ctl(new ClsK3_Unit_Ctl(), "K3_Unit_Extend", "HhgNumber", (c, id, no, tag) => { var m = ((ClsK3_Unit_Ctl)c).oModel; m.HItemID = id; m.HNumber = no; m.HhgNumber = tag; });
            yield return Ctl(new ClsK3_Warehouse_Ctl(), "K3_Warehouse_Extend", "HProcID", (c, id, no, tag) => { var m = ((ClsK3_Warehouse_Ctl)c).oModel; m.HItemID = id; m.HNumber = no; m.HProcID = long.Parse(tag); });
            // Currency and unit models take no tag.
            yield return Ctl(new ClsA3_Currency_Ctl(), "A3_Currency_Extend", null, (c, id, no, tag) => { var m = ((ClsA3_Currency_Ctl)c).oModel; m.HItemID = id; m.HNumber = no; });
            yield return Ctl(new ClsA3_Employee_Ctl(), "A3_Employee_Extend", "HBarCode", (c, id, no, tag) => { var m = ((ClsA3_Employee_Ctl)c).oModel; m.HItemID = id; m.HNumber = no; m.HBarCode = tag; });
            yield return Ctl(new ClsA3_Material_Ctl(), "A3_Material_Extend", "HBarCode", (c, id, no, tag) => { var m = ((ClsA3_Material_Ctl)c).oModel; m.HItemID = id; m.HNumber = no; m.HBarCode = tag; });
            yield return Ctl(new ClsA3_Supplier_Ctl(), "A3_Supplier_Extend", "HBarCode", (c, id, no, tag) => { var m = ((ClsA3_Supplier_Ctl)c).oModel; m.HItemID = id; m.HNumber = no; m.HBarCode = tag; });
            yield return Ctl(new ClsA3_Unit_Ctl(), "A3_Unit_Extend", null, (c, id, no, tag) => { var m = ((ClsA3_Unit_Ctl)c).oModel; m.HItemID = id; m.HNumber = no; });
            yield return Ctl(new ClsA3_WareHouse_Ctl(), "A3_WareHouse_Extend", "HBarCode", (c, id, no, tag) => { var m = ((ClsA3_WareHouse_Ctl)c).oModel; m.HItemID = id; m.HNumber = no; m.HBarCode = tag; });
        }

        /// <summary>
        /// Adding again replaces the record's row: K3 extensions are keyed by the K3 ID, A3 extensions by
        /// the A3 code; deleting goes by the same key.
        /// </summary>
        [Theory]
        [MemberData(nameof(Ctls))]
        public void CtlAddReplacesTheRowAndDeletes(ClsGy_Base_Ctl oCtl, string sTable, string sTagCol, Action<ClsGy_Base_Ctl, long, string, string> Fill)
        {
            // Tables named K3 key their rows by ID, the others by code.
            bool bByID = sTable.StartsWith("K3");
            long lngID = DbTest.NewID();
            string sNo = DbTest.NewCode("E");
            string sWhere = bByID ? "HItemID=" + lngID : "HNumber='" + sNo + "'";
            // First add, with tag 1.
            Fill(oCtl, lngID, sNo, "1");
            Assert.True(oCtl.AddNew());
            // The second add keeps the key and changes the rest: for K3 the same ID with the code
            // plus B, for A3 the same code with the ID plus 1, and tag 2 in both.
            Fill(oCtl, bByID ? lngID : lngID + 1, bByID ? sNo + "B" : sNo, "2");
            Assert.True(oCtl.AddNew());

            DataTable oRows = DbTest.Query("select * from " + sTable + " where " + sWhere);
            // One row remains under the key, and it holds the second add's values.
            Assert.Equal(1, oRows.Rows.Count);
            Assert.Equal(bByID ? sNo + "B" : sNo, oRows.Rows[0]["HNumber"].ToString());
            Assert.Equal(bByID ? lngID : lngID + 1, ClsPub.isLong(oRows.Rows[0]["HItemID"]));
            if (sTagCol != null)
                Assert.Equal("2", oRows.Rows[0][sTagCol].ToString());

            // Delete goes by the same key, after which nothing is left under it.
            Assert.True(bByID ? oCtl.DeleteByID(lngID) : oCtl.DeleteByNumber(sNo));
            Assert.Equal(0, DbTest.Query("select * from " + sTable + " where " + sWhere).Rows.Count);
        }

        [Fact]
        public void SavedExtensionShowsInTheLookup()
        {
            // K3: the extension meets the material by ID, and the unit comes from K3's units
            string sNo = DbTest.NewCode("M");
            // A K3 unit and material are inserted directly; the material points at the unit and
            // has quantity decimals 2 and a model text.
            DbTest.Run("insert into k3.t_MeasureUnit (FNumber,FName) values('" + sNo + "','件')");
            long lngUnit = ClsPub.isLong(DbTest.Query("select FMeasureUnitID from k3.t_MeasureUnit where FNumber='" + sNo + "'").Rows[0][0]);
            DbTest.Run("insert into k3.t_ICItem (FNumber,FName,FModel,FUnitID,FQtyDecimal) values('" + sNo + "','料','规格'," + lngUnit + ",2)");
            long lngID = ClsPub.isLong(DbTest.Query("select FItemID from k3.t_ICItem where FNumber='" + sNo + "'").Rows[0][0]);
            ClsK3_Material_Ctl oCtl = new ClsK3_Material_Ctl();
            // The extension meets the material by its K3 ID; HhgNumber carries a quote, so it must
            // survive being saved and read.
            oCtl.oModel.HItemID = lngID;
            oCtl.oModel.HNumber = sNo;
            oCtl.oModel.HhgNumber = "HG'1";
            oCtl.oModel.HPhaseFlag = true;
            oCtl.oModel.HBarCode = "B" + sNo;
            oCtl.oModel.HProcID = 7;
            Assert.True(oCtl.AddNew());
            ClsK3_Material_View oView = new ClsK3_Material_View();
            Assert.True(oView.GetInfoByNumber(sNo));
            // The found model joins the extension's HhgNumber, HPhaseFlag, HBarCode and HProcID
            // with K3's unit ID, quantity decimals and model text.
            Assert.Equal("HG'1|True|B" + sNo + "|7|" + lngUnit + "|2|规格", oView.omodel.HhgNumber + "|" + oView.omodel.HPhaseFlag + "|" + oView.omodel.HBarCode + "|" + oView.omodel.HProcID + "|" + oView.omodel.HUnitID + "|" + oView.omodel.HQtyDecimal + "|" + oView.omodel.HModel);

            // A3: the extension meets the employee by code
            DbTest.Run("insert into a3.Employee (Code,Name) values('" + sNo + "','员工')");
            // The A3 extension is given a code but no ID.
            ClsA3_Employee_Ctl oEmp = new ClsA3_Employee_Ctl();
            oEmp.oModel.HNumber = sNo;
            oEmp.oModel.HBarCode = "E" + sNo;
            Assert.True(oEmp.AddNew());
            ClsA3_Employee_View oEmpView = new ClsA3_Employee_View();
            Assert.True(oEmpView.GetInfoByNumber(sNo));
            Assert.Equal("E" + sNo, oEmpView.omodel.HBarCode);
        }

        [Fact]
        public void IFEmployeesAreListedByGroup()
        {
            long lngGroup = DbTest.NewID();
            string sNo = DbTest.NewCode("G");
            // Four employees inserted out of code order: codes 2 and 1 are active in the group,
            // code 3 is stopped, and code 4 is in the next group.
            DbTest.Run("insert into if_db.Employee (Code,Name,GroupID,EmpRate,CTPrjID,WorkTypeID,EmpType,PostID,Stopped) values"
                + "('" + sNo + "2','乙'," + lngGroup + ",1.5,3,4,'计件',5,0),('" + sNo + "1','甲'," + lngGroup + ",1,0,0,'',0,0),"
                + "('" + sNo + "3','停'," + lngGroup + ",1,0,0,'',0,1),('" + sNo + "4','外'," + (lngGroup + 1) + ",1,0,0,'',0,0)");
            ClsIF_Employee_View oView = new ClsIF_Employee_View();
            Assert.True(oView.GetInfoByGroup(lngGroup));
            // active members only, in code order
            Assert.Equal(2, oView.oEmpList.Count);
            Assert.Equal(sNo + "1", oView.oEmpList[0].HNumber);
            // The second member carries every extra field through to the employee model.
            Model.ClsGy_Employee_Model oEmp = oView.oEmpList[1];
            Assert.Equal("乙|1.5|3|4|计件|5", oEmp.HName + "|" + oEmp.HEmpRate + "|" + oEmp.HCTPrjID + "|" + oEmp.HWorkTypeID + "|" + oEmp.HEmpType + "|" + oEmp.HPostID);
            // A group with no members gives false and empties the list left by the last call.
            Assert.False(oView.GetInfoByGroup(lngGroup + 2));
            Assert.Empty(oView.oEmpList);
        }

        [Fact]
        public void PrjGroupShowsWithItsLines()
        {
            string sName = DbTest.NewCode("P");
            // A main row is inserted and its HInterID is read back by name; two lines follow under
            // it.
            DbTest.Run("insert into K3_PrjGroupMain_Extend (HName,HRemark) values('" + sName + "','备')");
            long lngID = ClsPub.isLong(DbTest.Query("select HInterID from K3_PrjGroupMain_Extend where HName='" + sName + "'").Rows[0][0]);
            DbTest.Run("insert into K3_PrjGroupSub_Extend (HInterID,HBQty,HEQty,HPrjID,HPrjName) values(" + lngID + ",0,100,11,'按件'),(" + lngID + ",100,500,12,'按重')");
            ClsK3_PrjGroup_Extend oBill = new ClsK3_PrjGroup_Extend();
            string sReturn = "";
            // ShowBill fills omodel from the main row and DetailColl from its lines.
            Assert.True(oBill.ShowBill(lngID, ref sReturn));
            Assert.Equal(lngID + "|" + sName + "|备", oBill.omodel.HInterID + "|" + oBill.omodel.HName + "|" + oBill.omodel.HRemark);
            Assert.Equal(2, oBill.DetailColl.Count);
            // The line is picked by HPrjID, so the test does not depend on line order.
            Model.ClsK3_PrjGroupSub_Extend oLine = oBill.DetailColl.Find(o => o.HPrjID == 12);
            Assert.Equal(lngID + "|100|500|按重", oLine.HInterID + "|" + oLine.HBQty + "|" + oLine.HEQty + "|" + oLine.HPrjName);
            // HEntryID comes from the table, so it is only checked to be positive.
            Assert.True(oLine.HEntryID > 0);

            // An unknown ID gives false and the not-found message in sReturn, while DetailColl
            // still holds the two lines from the last show.
            Assert.False(oBill.ShowBill(-lngID, ref sReturn));
            Assert.Equal("单据未找到！", sReturn);
            Assert.Equal(2, oBill.DetailColl.Count);
        }
    }
}
