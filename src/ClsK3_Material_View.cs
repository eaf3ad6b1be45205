/*
 * Loads material records from the h_v_K3_Material view into omodel, and lets the user pick one
 * through a help dialog. GetInfoByID and GetInfoByNumber query the view and return false when
 * there are no rows; otherwise they call GetInfo. GetInfo rebuilds omodel from the first row,
 * including the unit, decimal-place and process fields. RefreshView instead opens frmHlpInfo and,
 * on OK, copies the selected grid row into the existing omodel. SQLName reads the separate
 * h_v_K3_Material_Show view with display aliases, and SQLList selects every column of the main
 * view.
 */
using System;
using System.Data;
using Pub_Class;

namespace DAL
{
    public class ClsK3_Material_View : DBUtility.ClsGy_Base_View
    {

        public Model.ClsK3_Material_Model omodel = new Model.ClsK3_Material_Model();
        SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();

        public ClsK3_Material_View()
        {
            this.MvarReportTitle = "物料设置";
            this.MvarItemKey = "h_v_K3_Material";
            // Columns come in this order: HItemID, code, name, model, unit code, unit, HUnitID.
            // The cell indices 0 to 6 read in RefreshView follow the same order, so keep them in
            // step if either changes.
            SQLName = "Select HItemID,物料代码,物料名称,规格型号,单位代码,计量单位,HUnitID  from h_v_K3_Material_Show  Order by 物料代码 ";
            this.SQLList = "Select * from " + this.MvarItemKey + " ";
        }

        private static string SqlStr(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        /// <summary>
        /// Only suppresses finalization; oCn is not released here.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
        public override bool GetInfoByID(Int64 sItemID)
        {
            DataSet DS = new DataSet();
            try
            {
                //通过ItemID查此对象的所有属性
                DS = oCn.RunProcReturn("Select * from " + this.MvarItemKey + " Where HItemID='" + sItemID + "'", this.MvarItemKey, ref ClsPub.sExeReturnInfo);
                // No row returns false and leaves omodel unchanged.
                if (DS.Tables[0].Rows.Count == 0)
                    return false;
                else
                    return this.GetInfo(DS);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public override bool GetInfoByNumber(string sNumber)
        {
            DataSet DS = new DataSet();
            try
            {
                //通过HNumber查此对象的所有属性
                DS = oCn.RunProcReturn("Select * from " + this.MvarItemKey + " Where HNumber='" + SqlStr(sNumber) + "'", this.MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (DS.Tables[0].Rows.Count == 0)
                    return false;
                else
                    return this.GetInfo(DS);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public override bool GetInfo(DataSet DS)
        {
            try
            {
                // Built fresh each call from row 0 only. HUnitID, HQtyDecimal, HPriceDecimal and
                // HProcID go through isLong; the text fields use ToString and Trim.
                omodel = new Model.ClsK3_Material_Model();
                omodel.HItemID = System.Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = DS.Tables[0].Rows[0]["HNumber"].ToString().Trim();
                omodel.HName = DS.Tables[0].Rows[0]["HName"].ToString().Trim();
                omodel.HModel = DS.Tables[0].Rows[0]["HModel"].ToString().Trim();
                omodel.HStopflag = ClsPub.isBool(DS.Tables[0].Rows[0]["HStopflag"]);
                omodel.HRemark = DS.Tables[0].Rows[0]["HRemark"].ToString().Trim();
                omodel.HhgNumber = DS.Tables[0].Rows[0]["HhgNumber"].ToString().Trim();
                omodel.HBarCode = DS.Tables[0].Rows[0]["HBarCode"].ToString().Trim();
                omodel.HPhaseFlag = Pub_Class.ClsPub.isBool(DS.Tables[0].Rows[0]["HPhaseFlag"]);
                omodel.HUnitID = Pub_Class.ClsPub.isLong(DS.Tables[0].Rows[0]["HUnitID"]);
                omodel.HQtyDecimal = Pub_Class.ClsPub.isLong(DS.Tables[0].Rows[0]["HQtyDecimal"]);
                omodel.HPriceDecimal = Pub_Class.ClsPub.isLong(DS.Tables[0].Rows[0]["HPriceDecimal"]);
                omodel.HProcID = Pub_Class.ClsPub.isLong(DS.Tables[0].Rows[0]["HProcID"]);
                return true;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public override bool RefreshView()
        {
            try
            {
                // The dialog is tied to the h_v_K3_Material view, and its find box is prefilled
                // with WherePart. ShowDialog blocks until the user closes it.
                Pub_Control.frmHlpInfo oHelps = new Pub_Control.frmHlpInfo();
                oHelps.sTitle = this.MvarReportTitle;
                oHelps.sBill = "h_v_K3_Material";
                oHelps.txtFindInfo.Text = this.WherePart;
                oHelps.grdShow.RowTemplate.Height = 20;
                oHelps.ShowDialog();
                // Only an OK result copies values; any other result returns false with omodel
                // unchanged.
                if (oHelps.OKTag == ClsPub.Enum_OKTag.OK)
                {
                    // Only seven fields are written, all from the current row, and omodel is not
                    // recreated. Fields such as HStopflag or HRemark therefore keep whatever an
                    // earlier GetInfo left.
                    this.omodel.HItemID = ClsPub.isLong(oHelps.grdShow.Rows[oHelps.grdShow.CurrentRow.Index].Cells[0].Value);
                    this.omodel.HNumber = ClsPub.isStrNull(oHelps.grdShow.Rows[oHelps.grdShow.CurrentRow.Index].Cells[1].Value);
                    this.omodel.HName = ClsPub.isStrNull(oHelps.grdShow.Rows[oHelps.grdShow.CurrentRow.Index].Cells[2].Value);
                    this.omodel.HModel = ClsPub.isStrNull(oHelps.grdShow.Rows[oHelps.grdShow.CurrentRow.Index].Cells[3].Value);
                    // Cell 6 holds HUnitID. Calling ToString on its Value means a null cell throws
                    // NullReferenceException here, while the other cells are passed straight to
                    // the ClsPub helpers.
                    this.omodel.HUnitID = ClsPub.isLong(oHelps.grdShow.Rows[oHelps.grdShow.CurrentRow.Index].Cells[6].Value.ToString());
                    this.omodel.HUnitNumber = ClsPub.isStrNull(oHelps.grdShow.Rows[oHelps.grdShow.CurrentRow.Index].Cells[4].Value);
                    this.omodel.HUnitName = ClsPub.isStrNull(oHelps.grdShow.Rows[oHelps.grdShow.CurrentRow.Index].Cells[5].Value);
                }
                else
                {
                    return false;
                }

                // Reached only after OK; the dialog is disposed once its grid values have been
                // copied.
                oHelps.Dispose();
                oHelps = null;

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
