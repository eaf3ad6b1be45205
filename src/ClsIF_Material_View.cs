/*
 * Looks up materials in h_v_IF_Material in two ways. Lookup by ID or number goes through GetInfo.
 * RefreshView is interactive: it opens the frmHlpInfo picker and copies the chosen grid row into
 * omodel. Both paths fill the same seven fields, including the unit's ID, number and name. SQLName
 * lists only HStopflag=0 rows ordered by HItemID, with code, name and specification columns.
 */
using System.Data;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;
namespace DAL
{
    /// <summary>
    /// 物料
    /// </summary>
    public class ClsIF_Material_View : DBUtility.ClsGy_Base_View
    {
        /// <summary>
        /// Filled both by GetInfo and by RefreshView. GetInfo creates a new instance; RefreshView
        /// overwrites fields on the existing one.
        /// </summary>
        public Model.ClsGy_Material_Model omodel = new Model.ClsGy_Material_Model();
        private ClsCN oCn = new ClsCN();

        public ClsIF_Material_View()
        {
            MvarReportTitle = "物料设置";
            MvarItemKey = "h_v_IF_Material";
            SQLName = "Select HItemID,HNumber 物料代码,HName 物料名称,HModel 规格型号 from h_v_IF_Material where HStopflag=0 Order by HItemID ";
        }

        public void Dispose()
        {
            System.GC.SuppressFinalize(this);
        }
        /// <summary>
        /// 根据内码获取
        /// </summary>
        /// <param name="sItemID"></param>
        /// <returns></returns>
        public override bool GetInfoByID(long sItemID)
        {
            DataSet DS = null;
            try
            {
                // Error text goes into the shared ClsPub.sExeReturnInfo. A result with zero rows
                // returns false and leaves omodel unchanged.
                DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (DS.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                return GetInfo(DS);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据编码获取
        /// </summary>
        /// <param name="sNumber"></param>
        /// <returns></returns>
        public override bool GetInfoByNumber(string sNumber)
        {
            DataSet DS = null;
            try
            {
                // Null numbers become empty and single quotes are doubled, so X'2 is sent as
                // 'X''2'.
                DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber ?? "").Replace("'", "''") + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (DS.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                return GetInfo(DS);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 根据DataSet获取
        /// </summary>
        /// <param name="Ds"></param>
        /// <returns></returns>
        public override bool GetInfo(DataSet DS)
        {
            try
            {
                omodel = new Model.ClsGy_Material_Model();
                // Convert.ToInt64 throws InvalidCastException on a DBNull HItemID or HUnitID, and
                // the catch rethrows it. DBNull text columns become empty strings through
                // ToString, and all text values are trimmed.
                omodel.HItemID = System.Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = DS.Tables[0].Rows[0]["HNumber"].ToString().Trim();
                // "Hname" still finds the HName column because DataRow column-name lookup falls
                // back to a case-insensitive match.
                omodel.HName = DS.Tables[0].Rows[0]["Hname"].ToString().Trim();
                omodel.HModel = DS.Tables[0].Rows[0]["HModel"].ToString().Trim();
                omodel.HUnitID = System.Convert.ToInt64( DS.Tables[0].Rows[0]["HUnitID"]);
                omodel.HUnitNumber = DS.Tables[0].Rows[0]["HUnitNumber"].ToString().Trim();
                omodel.HUnitName = DS.Tables[0].Rows[0]["HUnitName"].ToString().Trim();
                return true;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        ///<summary>
        ///刷新显示视图
        ///</summary>
        public override bool RefreshView()
        {
            try
            {
                // Modal picker: sBill is set to the view name, txtFindInfo is pre-filled from
                // WherePart, and ShowDialog blocks until the user closes the form.
                Pub_Control.frmHlpInfo frm = new Pub_Control.frmHlpInfo();
                frm.sTitle = this.MvarReportTitle;
                frm.sBill = "h_v_IF_Material";
                frm.txtFindInfo.Text = this.WherePart;
                frm.grdShow.RowTemplate.Height = 20;
                frm.ShowDialog();
                // Only an OK result copies the current grid row; any other result returns false at
                // once.
                if (frm.OKTag == ClsPub.Enum_OKTag.OK)
                {
                    // Fixed grid column mapping: 0 ID, 1 number, 2 name, 3 model, 4 unit number, 5
                    // unit name, 6 unit ID. A change to the picker's column order breaks these
                    // reads.
                    omodel.HItemID = ClsPub.isLong(frm.grdShow.Rows[frm.grdShow.CurrentRow.Index].Cells[0].Value);
                    omodel.HNumber = ClsPub.isStrNull(frm.grdShow.Rows[frm.grdShow.CurrentRow.Index].Cells[1].Value);
                    omodel.HName = ClsPub.isStrNull(frm.grdShow.Rows[frm.grdShow.CurrentRow.Index].Cells[2].Value);
                    omodel.HModel = ClsPub.isStrNull(frm.grdShow.Rows[frm.grdShow.CurrentRow.Index].Cells[3].Value);
                    omodel.HUnitID = ClsPub.isLong(frm.grdShow.Rows[frm.grdShow.CurrentRow.Index].Cells[6].Value.ToString());
                    omodel.HUnitNumber = ClsPub.isStrNull(frm.grdShow.Rows[frm.grdShow.CurrentRow.Index].Cells[4].Value);
                    omodel.HUnitName = ClsPub.isStrNull(frm.grdShow.Rows[frm.grdShow.CurrentRow.Index].Cells[5].Value);
                }
                else
                {
                    return false;
                }
                // Disposed after the grid values are copied, because they are read from the form's
                // own controls.
                frm.Dispose();
                frm = null;
                return true;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
    }
}
