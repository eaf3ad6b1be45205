/*
 * Fills the value cell of a query-condition grid from a lookup dialog. When F7 is pressed in
 * column 4, the caption in column 2 of the same row selects which lookup list opens: warehouse,
 * department, process, group, supplier, customer, currency, employee, material or unit. The chosen
 * record's code or name is written into column 4 and then copied into the cell's active editor.
 * Every caption containing 代码 receives the record's HNumber, and every other caption receives its
 * HName.
 */
using System;
using Pub_Class;
using Pub_Control;

namespace DAL
{
    public partial class frm_S_BillQueryCondition_New : Pub_Control.frm_S_BillQueryCondition_Base
    {
        /// <summary>
        /// Applies the designer settings for the form's size and title.
        /// </summary>
        public frm_S_BillQueryCondition_New()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 子类初考虑UI界面特殊性
        /// </summary>
        /// <param name="sKeyCode"></param>
        /// <param name="sRow"></param>
        /// <param name="sCol"></param>
        /// <param name="grdCondition"></param>
        /// <param name="oEdit"></param>
        public override void Sub_GridKeyView(int sKeyCode, int sRow, int sCol, 
            System.Windows.Forms.DataGridView grdCondition, 
            System.Windows.Forms.DataGridViewTextBoxEditingControl oEdit)
        {
            // A fresh instance of each lookup view is created on every key press, so no earlier
            // selection carries into this call; a view's values are used only when its RefreshView
            // returns true.
            ClsK3_Department_View oDep = new ClsK3_Department_View();
            ClsK3_Customer_View oCus = new ClsK3_Customer_View();
            ClsK3_Currency_View oCur = new ClsK3_Currency_View();
            ClsK3_Employee_View oEmp = new ClsK3_Employee_View();
            ClsK3_Material_View oMat = new ClsK3_Material_View();
            ClsK3_Unit_View oUnit = new ClsK3_Unit_View();
            ClsGy_Group_View oWgrp = new ClsGy_Group_View();
            ClsGy_Process_View oProc = new ClsGy_Process_View();
            ClsK3_Supplier_View oSup = new ClsK3_Supplier_View();
            ClsK3_Warehouse_View oWh = new ClsK3_Warehouse_View();
            // Column 2 holds the condition caption and column 4 the value being edited; keys
            // pressed in any other column are ignored.
            int sColCon = 2, sColObj = 4;
            if (sCol != sColObj) return;
            switch (sKeyCode)
            {
                // F7 opens the lookup for the row's caption. Example: with caption 客户代码, once the
                // user picks a customer, column 4 gets that customer's HNumber with surrounding
                // spaces trimmed; 客户 or 客户名称 would receive the HName instead.
                case (int)System.Windows.Forms.Keys.F7:
                    // The match is on the exact caption text in column 2, so a caption renamed or
                    // reworded in the condition list silently stops opening a lookup. A null cell
                    // here matches no caption.
                    switch (Pub_Class.ClsPub.isStrNull(grdCondition.Rows[sRow].Cells[sColCon].Value))
                    {
                        // Warehouse code captions for every direction (receiving, issuing,
                        // shipping, transfer in, transfer out) share the one warehouse list and
                        // receive HNumber.
                        case "仓库代码":
                        case "收料仓库代码":
                        case "发料仓库代码":
                        case "发货仓库代码":
                        case "调入仓库代码":
                        case "调出仓库代码":
                            if (oWh.RefreshView())
                                grdCondition.Rows[sRow].Cells[sColObj].Value = oWh.oModel.HNumber.Trim();
                            break;

                        // The same warehouse list serves the name captions, which receive HName.
                        case "仓库":
                        case "收料仓库":
                        case "发料仓库":
                        case "发货仓库":
                        case "调入仓库":
                        case "调出仓库":
                            if (oWh.RefreshView())
                                grdCondition.Rows[sRow].Cells[sColObj].Value = oWh.oModel.HName.Trim();
                            break;

                        // The department list also serves the production workshop (生产车间) captions.
                        case "部门":
                        case "部门名称":
                        case "生产车间名称":
                            if (oDep.RefreshView())
                                grdCondition.Rows[sRow].Cells[sColObj].Value = oDep.oModel.HName.Trim();
                            break;

                        case "部门代码":
                        case "生产车间代码":
                            if (oDep.RefreshView())
                                grdCondition.Rows[sRow].Cells[sColObj].Value = oDep.oModel.HNumber.Trim();
                            break;

                        case "工序":
                        case "工序名称":
                            if (oProc.RefreshView())
                                grdCondition.Rows[sRow].Cells[sColObj].Value = oProc.oModel.HName.Trim();
                            break;

                        case "工序代码":
                            if (oProc.RefreshView())
                                grdCondition.Rows[sRow].Cells[sColObj].Value = oProc.oModel.HNumber.Trim();
                            break;

                        case "班组":
                        case "班组名称":
                            if (oWgrp.RefreshView())
                                grdCondition.Rows[sRow].Cells[sColObj].Value = oWgrp.oModel.HName.Trim();
                            break;

                        case "班组代码":
                            if (oWgrp.RefreshView())
                                grdCondition.Rows[sRow].Cells[sColObj].Value = oWgrp.oModel.HNumber.Trim();
                            break;

                        case "供应商":
                        case "供应商名称":
                            if (oSup.RefreshView())
                                grdCondition.Rows[sRow].Cells[sColObj].Value = oSup.oModel.HName.Trim();
                            break;

                        case "供应商代码":
                            if (oSup.RefreshView())
                                grdCondition.Rows[sRow].Cells[sColObj].Value = oSup.oModel.HNumber.Trim();
                            break;

                        case "客户":
                        case "客户名称":
                            if (oCus.RefreshView())
                                grdCondition.Rows[sRow].Cells[sColObj].Value = oCus.oModel.HName.Trim();
                            break;

                        case "客户代码":
                            if (oCus.RefreshView())
                                grdCondition.Rows[sRow].Cells[sColObj].Value = oCus.oModel.HNumber.Trim();
                            break;

                        case "币别":
                        case "币别名称":
                        case "货币":
                            if (oCur.RefreshView())
                                grdCondition.Rows[sRow].Cells[sColObj].Value = oCur.oModel.HName.Trim();
                            break;

                        case "币别代码":
                        case "货币代码":
                            if (oCur.RefreshView())
                                grdCondition.Rows[sRow].Cells[sColObj].Value = oCur.oModel.HNumber.Trim();
                            break;

                        // One employee list serves every person role (salesperson, supervisor,
                        // responsible person, keeper, inspector, picker, handler, operator); these
                        // name captions receive HName.
                        case "业务员":
                        case "业务员名称":
                        case "职员":
                        case "职员名称":
                        case "主管":
                        case "负责人":
                        case "保管员":
                        case "验收员":
                        case "领料员":
                        case "经办人":
                        case "操作员名称":
                        case "主管名称":
                            if (oEmp.RefreshView())
                                grdCondition.Rows[sRow].Cells[sColObj].Value = oEmp.oModel.HName.Trim();
                            break;

                        // Code captions for the same person roles, which receive the employee's
                        // HNumber.
                        case "业务员代码":
                        case "主管代码":
                        case "负责人代码":
                        case "保管员代码":
                        case "验收员代码":
                        case "领料员代码":
                        case "经办人代码":
                        case "操作员代码":
                        case "职员代码":
                            if (oEmp.RefreshView())
                                grdCondition.Rows[sRow].Cells[sColObj].Value = oEmp.oModel.HNumber.Trim();
                            break;

                        // The material view exposes its record through omodel, not through oModel
                        // as the other views do.
                        case "物料名称":
                        case "主件物料名称":
                            if (oMat.RefreshView())
                                grdCondition.Rows[sRow].Cells[sColObj].Value = oMat.omodel.HName.Trim();
                            break;

                        case "物料代码":
                        case "主件物料代码":
                            if (oMat.RefreshView())
                                grdCondition.Rows[sRow].Cells[sColObj].Value = oMat.omodel.HNumber.Trim();
                            break;

                        // Unit captions, including the main-part (主件) variants, use the unit list.
                        case "计量单位":
                        case "计量单位名称":
                        case "主件计量单位名称":
                            if (oUnit.RefreshView())
                                grdCondition.Rows[sRow].Cells[sColObj].Value = oUnit.oModel.HName.Trim();
                            break;

                        case "计量单位代码":
                        case "主件计量单位代码":
                            if (oUnit.RefreshView())
                                grdCondition.Rows[sRow].Cells[sColObj].Value = oUnit.oModel.HNumber.Trim();
                            break;

                    }
                    // Runs after every F7, including when no caption matched or the lookup
                    // returned false, so the active editor always shows the value that the cell
                    // now holds.
                    oEdit.Text = Pub_Class.ClsPub.isStrNull(grdCondition.Rows[sRow].Cells[sColObj].Value);
                    break;
                case (int)System.Windows.Forms.Keys.F6:
                    System.Windows.Forms.MessageBox.Show("此功能尚未开放！", "提示");
                    break;
            }

        }
        
    }
}
