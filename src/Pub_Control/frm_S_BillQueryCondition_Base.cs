/*
 * Base form for bill query conditions. It has a six-column grid: open bracket, and/or, field
 * caption, comparison, value and close bracket. Whenever a text cell enters edit mode, the
 * editor's KeyDown is routed to the overridable Sub_GridKeyView with the key code and the current
 * cell's row and column. This base class reacts to no key itself.
 */
using System;
using System.Windows.Forms;

namespace Pub_Control
{
    /// <summary>
    /// 单据查询条件窗体：条件表格第2列为字段标题，第4列为条件值；在条件值单元格中按键时调用 Sub_GridKeyView
    /// </summary>
    public class frm_S_BillQueryCondition_Base : Form
    {
        public DataGridView grdCondition = new DataGridView();

        public frm_S_BillQueryCondition_Base()
        {
            grdCondition.Dock = DockStyle.Fill;
            grdCondition.AllowUserToAddRows = false;
            grdCondition.Columns.Add("HLeft", "（");
            grdCondition.Columns.Add("HAndOr", "逻辑");
            grdCondition.Columns.Add("HCaption", "字段");
            grdCondition.Columns.Add("HCompare", "比较");
            grdCondition.Columns.Add("HValue", "数值");
            grdCondition.Columns.Add("HRight", "）");
            this.Controls.Add(grdCondition);
            grdCondition.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(grdCondition_EditingControlShowing);
        }

        private void grdCondition_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridViewTextBoxEditingControl oEdit = e.Control as DataGridViewTextBoxEditingControl;
            if (oEdit == null)
                return;
            // The grid reuses its editing control across cells, so the handler is removed before
            // it is added. Otherwise each edit would add another subscription and one key would
            // call Sub_GridKeyView several times.
            oEdit.KeyDown -= new KeyEventHandler(oEdit_KeyDown);
            oEdit.KeyDown += new KeyEventHandler(oEdit_KeyDown);
        }

        private void oEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (grdCondition.CurrentCell == null)
                return;
            // Keys from every column arrive here, so an override must check sCol itself. The cast
            // holds because only text-box editors are subscribed.
            Sub_GridKeyView((int)e.KeyCode, grdCondition.CurrentCell.RowIndex, grdCondition.CurrentCell.ColumnIndex, grdCondition, (DataGridViewTextBoxEditingControl)sender);
        }

        /// <summary>
        /// 条件值单元格中的按键，由子类处理
        /// </summary>
        public virtual void Sub_GridKeyView(int sKeyCode, int sRow, int sCol, DataGridView grdCondition, DataGridViewTextBoxEditingControl oEdit)
        {
        }
    }
}
