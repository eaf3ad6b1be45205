/*
 * Base class for master-data lookups. Subclasses set the title, the table key and SQLName, and
 * override the GetInfo methods, which return false here. RefreshView runs the query, shows the
 * rows in a picker dialog and copies the first three columns of the chosen row into oModel.
 */
using System;
using System.Data;
using Pub_Class;

namespace DBUtility
{
    /// <summary>
    /// 基础资料查询视图基类
    /// </summary>
    public class ClsGy_Base_View
    {
        public string MvarItemKey = "";
        public string MvarReportTitle = "";
        /// <summary>
        /// 选择窗体的查询语句（首列内码，次列代码，再次名称）
        /// </summary>
        public string SQLName = "";
        public string SQLList = "";
        public string SQLWhere = "";
        public string SQLOrder = "";
        /// <summary>
        /// 选择窗体打开时的查找内容
        /// </summary>
        public string WherePart = "";
        /// <summary>
        /// 选择窗体选中的记录
        /// </summary>
        public Model.ClsGy_Base_Model oModel = new Model.ClsGy_Base_Model();

        public virtual bool GetInfoByID(long sItemID)
        {
            return false;
        }

        public virtual bool GetInfoByNumber(string sNumber)
        {
            return false;
        }

        public virtual bool GetInfoByName(string sName)
        {
            return false;
        }

        public virtual bool GetInfo(DataSet Ds)
        {
            return false;
        }

        /// <summary>
        /// 打开选择窗体；确定后 oModel 取选中行的内码、代码、名称，取消或无数据返回 false
        /// </summary>
        public virtual bool RefreshView()
        {
            try
            {
                SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
                // The three parts are joined with no separator, so SQLWhere and SQLOrder must
                // carry their own leading space. MvarItemKey names the returned table.
                DataSet Ds = oCn.RunProcReturn(SQLName + SQLWhere + SQLOrder, MvarItemKey, ref ClsPub.sExeReturnInfo);
                // With no rows the dialog is never shown, and oModel keeps its previous value.
                if (Ds.Tables[0].Rows.Count == 0)
                    return false;
                Pub_Control.frmHlpInfo_View oFrm = new Pub_Control.frmHlpInfo_View();
                oFrm.sTitle = MvarReportTitle;
                oFrm.sBill = MvarItemKey;
                oFrm.txtFindInfo.Text = WherePart;
                oFrm.grdShow.DataSource = Ds.Tables[0].DefaultView;
                oFrm.ShowDialog();
                // Cancelling, or confirming with no current row, returns false and leaves oModel
                // as it was.
                if (oFrm.OKTag != ClsPub.Enum_OKTag.OK || oFrm.grdShow.CurrentRow == null)
                    return false;
                // A fresh model stops fields from an earlier selection from carrying over into
                // this one.
                oModel = new Model.ClsGy_Base_Model();
                // Columns are read by position 0, 1 and 2, so SQLName must list ID, code and name
                // first, as the subclasses do.
                oModel.HItemID = ClsPub.isLong(oFrm.grdShow.CurrentRow.Cells[0].Value);
                oModel.HNumber = ClsPub.isStrNull(oFrm.grdShow.CurrentRow.Cells[1].Value);
                oModel.HName = ClsPub.isStrNull(oFrm.grdShow.CurrentRow.Cells[2].Value);
                oFrm.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
