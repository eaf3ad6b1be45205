/*
 * Maintains Gy_CostCenter, a tree of cost centres in which HLevel is the depth and HParentID links
 * to the parent row. AddNew and ModifyByID write the oModel fields in a transaction on oCn and
 * commit only when every statement succeeds. On any exception they roll back and rethrow. Both
 * clear HEndflag on the parent so it stops being a leaf. ModifyByID also needs HOldNumber set to
 * the pre-edit number so that descendants' numbers can be rewritten. HavParentCode checks that a
 * parent number exists and writes that parent's id into oModel.
 */
using System;
using SQLHelper;
using Pub_Class;
using System.Data;
using DBUtility;
using Model;
namespace DAL
{
	/// <summary>
	/// 文件名:ClsGy_CostCenter_Ctl
	/// 功能描述:Gy_CostCenter 基础档案维护 	
	/// 说　明: 树状结构 HLevel表示结构级数 HNumber和HShortNumber 不一样
	/// </summary>
    public class ClsGy_CostCenter_Ctl: ClsGy_Base_Ctl
    {
        /// <summary>
        /// 类构造函数，对类中声明的成员进行初始化操作
        /// </summary>
        public ClsGy_CostCenter_Ctl()
        {
            MvarItemKey = "Gy_CostCenter";
            MvarReportTitle = "成本中心设置";
            // Field initializers run before this body, so this assignment replaces the model
            // created by the field declaration.
            oModel = new Model.ClsGy_CostCenter_Model();
        }

        #region Fields成员变量
        private SQLHelper.ClsCN oCn = new ClsCN();
        /// <summary>
        /// Must hold the number as it was before editing; left at "" the stored procedure receives
        /// just "." as the old number.
        /// </summary>
        public string HOldNumber = "";
        public Model.ClsGy_CostCenter_Model oModel = new Model.ClsGy_CostCenter_Model();
        #endregion

        #region Method
        /// <summary>
        /// SQL字符串转义（单引号加倍）
        /// </summary>
        private static string SqlText(string sValue)
        {
            // Null becomes an empty string, and a value like A'B becomes A''B so it stays inside
            // one SQL string literal.
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        /// <summary>
        /// 新增数据记录操作
        /// </summary>
        /// <returns>bool型参数</returns>
        /// <returns>成功为真，失败为假</returns>
        public override bool AddNew()
        {            
            bool AddNew_Reu = false;
            try
            {
                //启用事务
                this.oCn.BeginTran();
                // Booleans are written as 1 or 0, and numeric fields are inserted unquoted via
                // ToString.
                this.oCn.RunProc("Insert into " + this.MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark,HAccFlag)  Values('" + SqlText(this.oModel.HNumber) + "','"
                    + SqlText(this.oModel.HName) + "','" + SqlText(this.oModel.HHelpCode) + "','" + SqlText(this.oModel.HShortNumber) + "'," + this.oModel.HParentID.ToString()
                    + "," + this.oModel.HLevel.ToString() + "," + System.Convert.ToString(this.oModel.HEndFlag ? 1 : 0) + "," + System.Convert.ToString(this.oModel.HStopflag ? 1 : 0)
                    + ",'" + SqlText(this.oModel.HRemark) + "'," + this.oModel.HAccFlag.ToString() + ")"
                     , ref ClsPub.sExeReturnInfo);
                // This marks the parent as non-terminal; it runs in the same transaction so the
                // insert and the flag change commit or roll back together.
                this.oCn.RunProc("Update " + this.MvarItemKey + " set HEndflag=0 where HItemID=" + this.oModel.HParentID
                       , ref ClsPub.sExeReturnInfo);
                this.oCn.Commit();
                // Set only after Commit succeeds; failures throw instead of returning false.
                AddNew_Reu = true;
            }
            catch (System.Exception error)
            {
                this.oCn.RollBack();
                throw error;
            }
            return AddNew_Reu;
        }
        /// <summary>
        /// 更新数据记录操作
        /// </summary>
        /// <param name="sItemID">主键</param>
        /// <returns>bool型参数</returns>
        /// <returns>成功为真，失败为假</returns>
        public override bool ModifyByID(long sItemID)
        {
            bool ModifyByID_Reu = false;
            try
            {
                //启用事务
                this.oCn.BeginTran();
                // HItemID itself is not updated; sItemID selects the row and every other editable
                // column is overwritten from oModel.
                this.oCn.RunProc("Update " + this.MvarItemKey + " set  HNumber='" + SqlText(this.oModel.HNumber) + "',HName='" + SqlText(this.oModel.HName) +
                   "',HShortNumber='" + SqlText(this.oModel.HShortNumber) + "',HHelpCode='" + SqlText(this.oModel.HHelpCode) +
                   "',HLevel=" + this.oModel.HLevel.ToString() + ",HParentID=" + this.oModel.HParentID.ToString() +
                   ",HEndflag=" + System.Convert.ToString(this.oModel.HEndFlag ? 1 : 0) + ",HStopflag="
                   + System.Convert.ToString(this.oModel.HStopflag ? 1 : 0) + ",HAccFlag=" + this.oModel.HAccFlag.ToString()
                   + ",HRemark= '" + SqlText(this.oModel.HRemark)
                   + "' Where HItemID=" + sItemID, ref ClsPub.sExeReturnInfo);

                // A dot is appended to both numbers before they are passed, e.g. new 02 and old 01
                // are sent as '02.' and '01.'.
                this.oCn.RunProc("exec h_p_Gy_UpdateNumber '" + this.MvarItemKey + "','" + SqlText(this.oModel.HNumber) + ".','" + SqlText(this.HOldNumber) + ".'", ref ClsPub.sExeReturnInfo);   //修改下级的编码
                // Rerun after a possible HParentID change so the new parent is also marked
                // non-terminal.
                this.oCn.RunProc("Update " + this.MvarItemKey + " set HEndflag=0 where HItemID=" + this.oModel.HParentID
                      , ref ClsPub.sExeReturnInfo);
                this.oCn.Commit();
                ModifyByID_Reu = true;
            }
            catch (System.Exception error)
            {
                this.oCn.RollBack();
                throw error;
            }
            return ModifyByID_Reu;
        }
        /// <summary>
        /// 根据输入的上级编码，查询上级是否存在，存在则把相应的记录信息赋值到对象中。
        /// </summary>
        /// <param name="sCode">编码</param>
        /// <param name="sItemID">当前编辑数据的编码FItemID</param>
        /// <returns>bool型参数</returns>
        /// <returns>成功为真，失败为假</returns>
        public override bool HavParentCode(string sCode, long sItemID)
        {
            bool HavParentCode_Reu = false;
            DataSet ds;
            try
            {
                // The row being edited is excluded by HItemID<>sItemID, and stopped rows are
                // ignored, so a number that matches only itself or a stopped row counts as
                // missing.
                ds = this.oCn.RunProcReturn("Select * from " + this.MvarItemKey + " Where HStopflag=0 and HNumber='" + SqlText(sCode) + "' and HItemID<>" + sItemID, this.MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (ds.Tables[0].Rows.Count == 0)
                {
                    HavParentCode_Reu = false;
                    return HavParentCode_Reu;
                }
                // This overwrites oModel.HItemID with the found parent's id, so after a true
                // result that field no longer holds the edited row's id.
                this.oModel.HItemID = System.Convert.ToInt64(ds.Tables[0].Rows[0]["HItemID"]);
                HavParentCode_Reu = true;
            }
            catch (System.Exception error)
            {
                throw error;
            }
            return HavParentCode_Reu;
        }
        #endregion
    }
}
