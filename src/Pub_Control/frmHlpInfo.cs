/*
 * A modal pick list. On Load it fills the grid from the table named in sBill, unless the caller
 * already set grdShow.DataSource. It then reapplies a row filter on the grid's DataView each time
 * txtFindInfo changes. OK, Enter or a double-click on a data row sets OKTag to OK and closes the
 * form; Cancel, Esc or closing the window leaves it at Cancel. The chosen row is the grid's
 * CurrentRow.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Pub_Class;

namespace Pub_Control
{
    /// <summary>
    /// 基础资料选择窗体：列出 sBill 的记录（或调用方给定的 grdShow.DataSource），txtFindInfo 过滤，确定后 OKTag 为 OK
    /// </summary>
    public class frmHlpInfo : Form
    {
        public string sTitle = "";
        public string sBill = "";
        /// <summary>
        /// Starts as Cancel, so any way of closing other than OK reports no choice.
        /// </summary>
        public ClsPub.Enum_OKTag OKTag = ClsPub.Enum_OKTag.Cancel;
        public TextBox txtFindInfo = new TextBox();
        public DataGridView grdShow = new DataGridView();
        public Button cmdOK = new Button();
        public Button cmdCancel = new Button();

        public frmHlpInfo()
        {
            this.Size = new System.Drawing.Size(640, 480);
            this.StartPosition = FormStartPosition.CenterScreen;
            txtFindInfo.Dock = DockStyle.Top;
            grdShow.Dock = DockStyle.Fill;
            grdShow.ReadOnly = true;
            grdShow.AllowUserToAddRows = false;
            grdShow.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdShow.MultiSelect = false;
            Panel oPanel = new Panel();
            oPanel.Dock = DockStyle.Bottom;
            oPanel.Height = 32;
            cmdOK.Text = "确定";
            cmdOK.Left = 8;
            cmdCancel.Text = "取消";
            cmdCancel.Left = 96;
            oPanel.Controls.Add(cmdOK);
            oPanel.Controls.Add(cmdCancel);
            // The Fill grid is added first, so it is laid out last and takes only the space left
            // between the top text box and the bottom panel.
            this.Controls.Add(grdShow);
            this.Controls.Add(txtFindInfo);
            this.Controls.Add(oPanel);
            this.AcceptButton = cmdOK;
            this.CancelButton = cmdCancel;
            cmdOK.Click += new EventHandler(cmdOK_Click);
            cmdCancel.Click += new EventHandler(cmdCancel_Click);
            grdShow.CellDoubleClick += new DataGridViewCellEventHandler(grdShow_CellDoubleClick);
            txtFindInfo.TextChanged += new EventHandler(txtFindInfo_TextChanged);
            this.Load += new EventHandler(frmHlpInfo_Load);
        }

        private void frmHlpInfo_Load(object sender, EventArgs e)
        {
            this.Text = sTitle;
            // A caller-supplied DataSource takes precedence. With neither a source nor sBill the
            // grid stays empty and Filter does nothing.
            if (grdShow.DataSource == null && sBill != "")
            {
                SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
                // The table's DefaultView is bound, rather than the table, so that Filter can set
                // RowFilter on it.
                grdShow.DataSource = oCn.RunProcReturn("Select * from " + sBill, sBill, ref ClsPub.sExeReturnInfo).Tables[0].DefaultView;
            }
            Filter();
        }

        private void txtFindInfo_TextChanged(object sender, EventArgs e)
        {
            Filter();
        }

        /// <summary>
        /// 只留下任一列含有查找内容的行
        /// </summary>
        private void Filter()
        {
            // Only a DataView source is filtered. A DataTable or list bound directly by a caller
            // gives null here and stays unfiltered.
            DataView oView = grdShow.DataSource as DataView;
            if (oView == null)
                return;
            // Escapes the text for a RowFilter LIKE pattern: a quote is doubled, and [, % and *
            // are bracketed so they match themselves. Typing 50% yields '%50[%]%'.
            string sFind = txtFindInfo.Text.Trim().Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("*", "[*]");
            string sFilter = "";
            if (sFind != "")
            {
                foreach (DataColumn oCol in oView.Table.Columns)
                    sFilter += (sFilter == "" ? "" : " or ") + "Convert([" + oCol.ColumnName + "],'System.String') like '%" + sFind + "%'";
            }
            // An empty search sets an empty filter, which shows every row again.
            oView.RowFilter = sFilter;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // With no current row OK does nothing, and the form stays open.
            if (grdShow.CurrentRow == null)
                return;
            OKTag = ClsPub.Enum_OKTag.OK;
            this.Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            OKTag = ClsPub.Enum_OKTag.Cancel;
            this.Close();
        }

        private void grdShow_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 on the header row, so double-clicking a column header does not pick
            // anything.
            if (e.RowIndex >= 0)
                cmdOK_Click(sender, e);
        }
    }

    /// <summary>
    /// 选择窗体，行由调用方经 grdShow.DataSource 给出
    /// </summary>
    public class frmHlpInfo_View : frmHlpInfo
    {
    }
}
