/*
 * Writes equipment records to the Gy_EquipMent table and checks for clashing codes, building each
 * SQL statement as text from the fields of oModel. AddNew and ModifyByID run their statements
 * inside one transaction on this instance's oCn, commit only after every statement has succeeded,
 * and otherwise roll back and rethrow. Both finish by clearing HEndflag on the row named by
 * oModel.HParentID, so a row that gains a child is no longer flagged as a leaf. Callers fill
 * oModel first, and for ModifyByID also HOldNumber. HavParentCode writes its match back into
 * oModel.HItemID.
 */
using System;
using System.Data;
using Model;
using SQLHelper;
using Pub_Class;


namespace DAL
{
    /// <summary>
    /// 设备设置
    /// </summary>

    public class ClsGy_EquipMent_Ctl : DBUtility.ClsGy_Base_Ctl
    {
        /// <summary>
        /// 修改用
        /// </summary>
        public string HOldNumber;

        /// <summary>
        /// One connection object per instance, so BeginTran, the RunProc calls and Commit or
        /// RollBack of one operation all go through the same object.
        /// </summary>
        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        /// <summary>
        /// 模型
        /// </summary>		
        public Model.ClsGy_EquipMent_Model oModel = new Model.ClsGy_EquipMent_Model();


        /// <summary>
        /// 构造函数
        /// </summary>
        public ClsGy_EquipMent_Ctl()
        {
            // MvarItemKey is also the table name spliced into every statement below.
            MvarItemKey = "Gy_EquipMent";
            MvarReportTitle = "设备设置";
            this.oModel = new Model.ClsGy_EquipMent_Model();
        }

        /// <summary>
        /// SQL文本转义
        /// </summary>
        private static string SqlText(string sValue)
        {
            // Doubles each single quote and turns null into an empty string, so the value can sit
            // inside a quoted SQL literal; for example a'b is written as 'a''b'.
            return (sValue ?? "").Replace("'", "''");
        }

        /// <summary>
        /// 增加一条数据'
        /// </summary>		
        public override bool AddNew()
        {
            try
            {
                oCn.BeginTran();

                // Booleans are written as 1 or 0 and numeric fields go in unquoted; only the text
                // fields pass through SqlText.
                oCn.RunProc("Insert into " + MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark,HMadeMoney,HStdPay)  " + "Values('" + SqlText(oModel.HNumber) + "','" + SqlText(oModel.HName) + "','" + SqlText(oModel.HHelpCode) + "','" + SqlText(oModel.HShortNumber) + "'," + oModel.HParentID.ToString() + "," + oModel.HLevel.ToString() + "," + Convert.ToString(oModel.HEndFlag ? 1 : 0) + "," + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",'" + SqlText(oModel.HRemark) + "'," + oModel.HMadeMoney.ToString() + "," + oModel.HStdPay.ToString() + ")", ref ClsPub.sExeReturnInfo);
                //更新HEndFlag:
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID, ref ClsPub.sExeReturnInfo);
                // Commit only runs after both the insert and the parent update have succeeded; if
                // either throws, the catch undoes both.
                oCn.Commit();
                return true;
            }
            catch (Exception Err)
            {
                // Undoes whatever this transaction already ran and passes the exception on, so the
                // method returns true or throws, never false.
                oCn.RollBack();
                throw Err;
            }
        }

        /// <summary>
        /// 根据Item主键修改一条数据'
        /// </summary>
        /// <param name="sItemID">主键</param>	
        public override bool ModifyByID(Int64 sItemID)
        {
            try
            {
                //更新记录
                oCn.BeginTran();
                // Overwrites every editable column of row sItemID, HParentID included. The number
                // procedure that follows gets the table key and the new and old numbers, each with
                // a dot appended: new 01.02 and old 01.03 are passed as '01.02.' and '01.03.'.
                // HOldNumber must therefore hold the number as it was before the edit.
                oCn.RunProc("Update " + MvarItemKey + " set  HNumber='" + SqlText(oModel.HNumber) + "',HName='" + SqlText(oModel.HName) + "',HShortNumber='" + SqlText(oModel.HShortNumber) + "',HHelpCode='" + SqlText(oModel.HHelpCode) + "',HLevel=" + oModel.HLevel.ToString() + ",HParentID=" + oModel.HParentID.ToString() + ",HEndflag=" + Convert.ToString(oModel.HEndFlag ? 1 : 0) + ",HStopflag=" + Convert.ToString(oModel.HStopflag ? 1 : 0)
                             + ",HMadeMoney=" + oModel.HMadeMoney.ToString() + ",HStdPay=" + oModel.HStdPay.ToString()
                             + ",HRemark= '" + SqlText(oModel.HRemark) + "' Where HItemID=" + sItemID, ref ClsPub.sExeReturnInfo);

                //更新关联字段
                oCn.RunProc("exec h_p_Gy_UpdateNumber '" + MvarItemKey + "','" + SqlText(oModel.HNumber) + ".','" + SqlText(this.HOldNumber) + ".'", ref ClsPub.sExeReturnInfo);

                //更新HEndFlag:
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID, ref ClsPub.sExeReturnInfo);
                // Reached only when the update, the number procedure and the parent update have
                // all succeeded.
                oCn.Commit();
                return true;
            }
            catch (Exception Err)
            {
                oCn.RollBack();
                throw Err;
            }
        }

        /// <summary>
        /// 根据Code查找父码'
        /// </summary>
        public override bool HavParentCode(String sCode, Int64 sItemID)
        {
            try
            {
                // Matches only active rows (HStopflag=0) with this code, and skips row sItemID so
                // a record being edited does not match itself.
                DataSet oDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HNumber='" + SqlText(sCode) + "' and HItemID<>" + sItemID, MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (oDs.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                else
                {
                    // On a match, the first row's HItemID replaces whatever oModel.HItemID held,
                    // so save it first if it is still needed.
                    this.oModel.HItemID = Convert.ToInt64(oDs.Tables[0].Rows[0]["HItemID"]);
                    return true;
                }

            }
            catch (Exception Err)
            {
                // No transaction is open here, so nothing is rolled back before the error reaches
                // the caller.
                throw Err;
            }

        }
    }
}
