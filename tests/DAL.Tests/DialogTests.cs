/*
 * Tests lookup views and the bill query-condition form by starting a Windows Forms timer before
 * the call that opens a dialog. The timer's Tick runs inside the dialog's own message loop, finds
 * the visible frmHlpInfo among the open forms, records its row count and then presses OK on the
 * first row or presses cancel. Each lookup test seeds its own rows under a fresh code through
 * DbTest, then checks the view's return value, its model fields and the row count the timer saw.
 * The query-condition tests show the form without blocking, add one condition row and raise a key
 * press in its value cell.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Pub_Class;
using Pub_Control;
using Xunit;

namespace DAL.Tests
{
    /// <summary>
    /// The lookup dialogs and the bill query-condition dialog, driven as a user would: a timer acts on the
    /// modal dialog from inside its own message loop.
    /// </summary>
    public class DialogTests
    {
        /// <summary>
        /// What the timer saw in the lookup: its row count after the filter (-1: no lookup opened).
        /// </summary>
        private class Lookup
        {
            /// <summary>
            /// Stays -1 if the timer never met a visible lookup. Otherwise it is read from the grid
            /// right after sFind is written to the find box.
            /// </summary>
            public int Rows = -1;
            /// <summary>
            /// A System.Windows.Forms timer raises Tick on the UI thread's message loop, so it also
            /// fires while a modal lookup blocks the test inside RefreshView.
            /// </summary>
            public Timer oTimer = new Timer();
        }

        /// <summary>
        /// Acts on the next lookup that opens: types sFind (when given), then picks the first row and
        /// presses OK, or presses cancel.
        /// </summary>
        private static Lookup OnLookup(string sFind, bool bCancel)
        {
            Lookup oLookup = new Lookup();
            // Ticks every 50 ms do nothing until a visible frmHlpInfo appears, so the timer can
            // start before the dialog exists.
            oLookup.oTimer.Interval = 50;
            oLookup.oTimer.Tick += delegate
            {
                foreach (Form oForm in Application.OpenForms)
                {
                    frmHlpInfo oFrm = oForm as frmHlpInfo;
                    if (oFrm == null || !oFrm.Visible)
                        continue;
                    // Stopped first, so a later tick cannot act on this form again while it
                    // closes, or act on a second lookup.
                    oLookup.oTimer.Stop();
                    // With null, the find box keeps whatever the dialog opened with.
                    if (sFind != null)
                        oFrm.txtFindInfo.Text = sFind;
                    oLookup.Rows = oFrm.grdShow.Rows.Count;
                    // An empty list has no row to pick, so it is cancelled just as when bCancel is
                    // set.
                    if (bCancel || oLookup.Rows == 0)
                    {
                        oFrm.cmdCancel.PerformClick();
                        return;
                    }
                    // The first row is selected by making one of its cells current; OK then takes
                    // that row.
                    oFrm.grdShow.CurrentCell = oFrm.grdShow.Rows[0].Cells[1];
                    oFrm.cmdOK.PerformClick();
                    return;
                }
            };
            // The caller reads Rows after the dialog has closed. If no lookup ever opens, the
            // caller must stop the timer itself, as CancelledOrEmptyLookupGivesFalse does.
            oLookup.oTimer.Start();
            return oLookup;
        }

        /// <summary>
        /// Inserts only FNumber and FName, then reads back the FItemID the database assigned by
        /// looking the code up. This relies on the code being unique in the table.
        /// </summary>
        private static long AddK3(string sTable, string sCode, string sName)
        {
            DbTest.RunK3("insert into " + sTable + "(FNumber,FName) values('" + sCode + "','" + sName + "')");
            return ClsPub.isLong(DbTest.QueryK3("select FItemID from " + sTable + " where FNumber='" + sCode + "'").Rows[0][0]);
        }

        [Theory]
        [InlineData(typeof(ClsK3_Department_View), "t_Department")]
        [InlineData(typeof(ClsK3_Employee_View), "t_Emp")]
        [InlineData(typeof(ClsK3_Supplier_View), "t_Supplier")]
        [InlineData(typeof(ClsK3_Warehouse_View), "t_Stock")]
        public void PickK3RecordInLookup(Type tView, string sTable)
        {
            // The stopped row's code starts with sCode, so a timer count of 1 shows that the
            // FDeleted=1 row is left out of the list.
            string sCode = DbTest.NewCode("L");
            long lngID = AddK3(sTable, sCode, "名" + sCode);
            // a stopped record is not listed
            DbTest.RunK3("insert into " + sTable + "(FNumber,FName,FDeleted) values('" + sCode + "S','停" + sCode + "',1)");
            // Built by reflection from the theory's type and held as the base view, so one body
            // covers all four K3 tables.
            DBUtility.ClsGy_Base_View oView = (DBUtility.ClsGy_Base_View)Activator.CreateInstance(tView);
            oView.WherePart = sCode;
            Lookup oLookup = OnLookup(null, false);
            // RefreshView returns only after the timer presses OK. True means a row was picked
            // into oModel.
            Assert.True(oView.RefreshView());
            Assert.Equal(1, oLookup.Rows);
            Assert.Equal(lngID, oView.oModel.HItemID);
            Assert.Equal(sCode, oView.oModel.HNumber);
            Assert.Equal("名" + sCode, oView.oModel.HName);
        }

        [Fact]
        public void PickFactoryListsFactoriesNotCars()
        {
            string sCode = DbTest.NewCode("F");
            // The car and the factory share one code. One listed row, carrying the factory's name,
            // shows that only Gy_Factory is read.
            DbTest.Run("insert into Gy_Car(HNumber,HName) values('" + sCode + "','车" + sCode + "')");
            DbTest.Run("insert into Gy_Factory(HNumber,HName) values('" + sCode + "','厂" + sCode + "')");
            ClsGy_Factory_View oView = new ClsGy_Factory_View();
            oView.WherePart = sCode;
            Lookup oLookup = OnLookup(null, false);
            Assert.True(oView.RefreshView());
            Assert.Equal(1, oLookup.Rows);
            Assert.Equal("厂" + sCode, oView.oModel.HName);
        }

        [Fact]
        public void CancelledOrEmptyLookupGivesFalse()
        {
            string sCode = DbTest.NewCode("L");
            AddK3("t_Department", sCode, "名" + sCode);
            ClsK3_Department_View oView = new ClsK3_Department_View();
            // The SQL parts are set directly instead of WherePart, so the list holds exactly the
            // one seeded department.
            oView.SQLName = "Select HItemID,HNumber 部门代码,HName 部门 from h_v_K3_Department";
            oView.SQLWhere = " where HNumber='" + sCode + "'";
            oView.SQLOrder = " Order by HNumber";
            Lookup oLookup = OnLookup(null, true);
            // Cancelling a one-row list gives false and leaves the model's HNumber null.
            Assert.False(oView.RefreshView());
            Assert.Equal(1, oLookup.Rows);
            Assert.Null(oView.oModel.HNumber);

            oView.SQLWhere = " where HNumber='" + sCode + "X'";
            oLookup = OnLookup(null, true);
            Assert.False(oView.RefreshView());
            oLookup.oTimer.Stop();
            // -1 means no lookup was ever shown for a query with no rows, yet RefreshView still
            // gave false. The timer is stopped by hand because no tick reached its Stop call.
            Assert.Equal(-1, oLookup.Rows);
        }

        [Fact]
        public void PickK3MaterialInLookup()
        {
            string sCode = DbTest.NewCode("M");
            DbTest.RunK3("insert into t_MeasureUnit(FNumber,FName) values('" + sCode + "','件" + sCode + "')");
            long lngUnit = ClsPub.isLong(DbTest.QueryK3("select FMeasureUnitID from t_MeasureUnit where FNumber='" + sCode + "'").Rows[0][0]);
            DbTest.RunK3("insert into t_ICItem(FNumber,FName,FModel,FUnitID) values('" + sCode + "','料" + sCode + "','规" + sCode + "'," + lngUnit + ")");
            ClsK3_Material_View oView = new ClsK3_Material_View();
            // The filter is the material's name, not its code.
            oView.WherePart = "料" + sCode;
            Lookup oLookup = OnLookup(null, false);
            Assert.True(oView.RefreshView());
            Assert.Equal(1, oLookup.Rows);
            Assert.Equal(sCode, oView.omodel.HNumber);
            Assert.Equal("料" + sCode, oView.omodel.HName);
            Assert.Equal("规" + sCode, oView.omodel.HModel);
            Assert.Equal(lngUnit, oView.omodel.HUnitID);
            // The unit and the material share sCode as their number, so HUnitNumber equals sCode.
            Assert.Equal(sCode, oView.omodel.HUnitNumber);
            Assert.Equal("件" + sCode, oView.omodel.HUnitName);
        }

        [Fact]
        public void PickIFMaterialInLookup()
        {
            string sCode = DbTest.NewCode("M");
            DbTest.Run("insert into if_db.Unit(Code,Name) values('" + sCode + "','件" + sCode + "')");
            long lngUnit = ClsPub.isLong(DbTest.Query("select ID from if_db.Unit where Code='" + sCode + "'").Rows[0][0]);
            DbTest.Run("insert into if_db.Material(Code,Name,Spec,UnitID) values('" + sCode + "','料" + sCode + "','规" + sCode + "'," + lngUnit + ")");
            ClsIF_Material_View oView = new ClsIF_Material_View();
            // No WherePart is set here. The filter comes only from the text the timer types into
            // the lookup's find box.
            Lookup oLookup = OnLookup("料" + sCode, false);
            Assert.True(oView.RefreshView());
            Assert.Equal(1, oLookup.Rows);
            Assert.Equal(sCode, oView.omodel.HNumber);
            Assert.Equal("料" + sCode, oView.omodel.HName);
            Assert.Equal("规" + sCode, oView.omodel.HModel);
            Assert.Equal(lngUnit, oView.omodel.HUnitID);
            Assert.Equal("件" + sCode, oView.omodel.HUnitName);
        }

        [Fact]
        public void PickXFDepartmentInLookup()
        {
            string sCode = DbTest.NewCode("X");
            DbTest.Run("insert into xf.Department(Code,Name) values('" + sCode + "','部" + sCode + "')");
            // the program holds its lookups as the base view
            DBUtility.ClsGy_Base_View oView = new ClsXF_Department_View();
            oView.WherePart = sCode;
            Lookup oLookup = OnLookup(null, false);
            Assert.True(oView.RefreshView());
            Assert.Equal(1, oLookup.Rows);
            Assert.Equal(sCode, oView.oModel.HNumber);
            Assert.Equal("部" + sCode, oView.oModel.HName);
        }

        /// <summary>
        /// Shows the query-condition dialog with one condition row and presses the key in its value cell.
        /// </summary>
        private static frm_S_BillQueryCondition_New PressInValueCell(string sCaption, Keys oKey)
        {
            // Show, not ShowDialog, so the call returns and the test keeps control of the form.
            frm_S_BillQueryCondition_New oFrm = new frm_S_BillQueryCondition_New();
            oFrm.Show();
            // The six cells put the caption in column 2 and the operator "=" in column 3, with
            // column 4 left empty as the value cell.
            oFrm.grdCondition.Rows.Add("", "and", sCaption, "=", "", "");
            oFrm.grdCondition.CurrentCell = oFrm.grdCondition.Rows[0].Cells[4];
            // BeginEdit must come first, or EditingControl is null.
            oFrm.grdCondition.BeginEdit(true);
            // OnKeyDown is protected on Control, so reflection raises it on the cell's editor to
            // reach the form's key handling as a real key press would.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(oFrm.grdCondition.EditingControl, new object[] { new KeyEventArgs(oKey) });
            // Ends the edit so Cells[4].Value can be read back.
            oFrm.grdCondition.EndEdit();
            return oFrm;
        }

        [Theory]
        [InlineData("发料仓库代码", "t_Stock", true)]
        [InlineData("业务员", "t_Emp", false)]
        public void F7FillsConditionFromLookup(string sCaption, string sTable, bool bCode)
        {
            string sCode = DbTest.NewCode("F");
            AddK3(sTable, sCode, "名" + sCode);
            Lookup oLookup = OnLookup(sCode, false);
            frm_S_BillQueryCondition_New oFrm = PressInValueCell(sCaption, Keys.F7);
            Assert.Equal(1, oLookup.Rows);
            // For 发料仓库代码 the cell receives the picked code, and for 业务员 the picked name, as bCode
            // selects.
            Assert.Equal(bCode ? sCode : "名" + sCode, oFrm.grdCondition.Rows[0].Cells[4].Value);
            oFrm.Close();
        }

        [Fact]
        public void F7InARowWithoutFieldNameDoesNothing()
        {
            // No timer is started, so if a lookup opened here, nothing would close it.
            frm_S_BillQueryCondition_New oFrm = PressInValueCell(null, Keys.F7);
            Assert.Equal("", oFrm.grdCondition.Rows[0].Cells[4].Value);
            oFrm.Close();
        }

        [Fact]
        public void F6SaysNotOpenYet()
        {
            bool bShown = false;
            Timer oTimer = new Timer();
            oTimer.Interval = 50;
            oTimer.Tick += delegate
            {
                foreach (Form oForm in Application.OpenForms)
                {
                    // The F6 message is recognised by its caption 提示. The timer closes it, so the
                    // key press can return.
                    if (oForm.Visible && oForm.Text == "提示")
                    {
                        oTimer.Stop();
                        bShown = true;
                        oForm.Close();
                        return;
                    }
                }
            };
            oTimer.Start();
            frm_S_BillQueryCondition_New oFrm = PressInValueCell("仓库代码", Keys.F6);
            // Stopped in case the message never appeared.
            oTimer.Stop();
            Assert.True(bShown);
            Assert.Equal("", oFrm.grdCondition.Rows[0].Cells[4].Value);
            oFrm.Close();
        }
    }
}
