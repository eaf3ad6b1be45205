/*
 * Maintains abnormal work-price items in the Gy_ErrWorkPrice tree table, with the same parent and
 * leaf handling as the other code-based settings plus a HPayMoney amount. The caller fills oModel,
 * and sets HOldNumber before an edit. AddNew or ModifyByID then writes the model inside a
 * transaction. That transaction also sets HEndflag to 0 on the parent. HavParentCode finds an
 * active item by code and records its ID in the model.
 */
using System;
using System.Data;
using Pub_Class;
using DBUtility;
using SQLHelper;
using Model;

namespace DAL
{
    #region
    /// <summary>
    /// 异常工价设置
    /// </summary>
    public class ClsGy_ErrWorkPrice_Ctl : ClsGy_Base_Ctl
    {
        /// <summary>
        /// Holds the code before the edit, which ModifyByID passes to h_p_Gy_UpdateNumber alongside
        /// the new code.
        /// </summary>
        public string HOldNumber;	//异常工价设置的旧代码
        private ClsCN oCn = new ClsCN();
        /// <summary>
        /// 定义业务对象
        /// </summary>
        public ClsGy_ErrWorkPrice_Model oModel = new ClsGy_ErrWorkPrice_Model();
        public ClsGy_ErrWorkPrice_Ctl()
            : base()
        {
            MvarItemKey = "Gy_ErrWorkPrice";
            MvarReportTitle = "异常工价设置";
            oModel = new ClsGy_ErrWorkPrice_Model();
        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string sValue)
        {
            // Escapes single quotes by doubling them, e.g. it's becomes it''s. Null yields an
            // empty string.
            return sValue == null ? "" : sValue.Replace("'", "''");
        }
        /// <summary>
        /// 新增异常工价设置
        /// </summary>
        /// <returns>true=新增成功，</returns>
        public override bool AddNew()
        {
            try
            {
                oCn.BeginTran();	//开始事务
                // HPayMoney is appended as unquoted number text after HRemark. The flags become 1
                // or 0, and HItemID is left for the database to assign.
                oCn.RunProc("Insert into " + this.MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark,HPayMoney)  Values('" + SqlText(oModel.HNumber) + "','" + SqlText(oModel.HName) + "','" + SqlText(oModel.HHelpCode) + "','" + SqlText(oModel.HShortNumber) + "'," + oModel.HParentID + "," + oModel.HLevel + "," + Convert.ToString(oModel.HEndFlag ? 1 : 0) + "," + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",'" + SqlText(oModel.HRemark) + "'," + this.oModel.HPayMoney.ToString() + ")", ref ClsPub.sExeReturnInfo);
                // The new item's parent is flagged as a non-leaf inside the same transaction as
                // the insert.
                oCn.RunProc("Update " + this.MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID, ref ClsPub.sExeReturnInfo);
                // Both statements commit together. If either throws, the catch rolls back both.
                oCn.Commit();
                return true;
            }
            catch (Exception Err)
            {
                //撤消事务
                oCn.RollBack();
                // After rolling back, the exception propagates, so a false return never happens.
                throw Err;
            }
        }
        /// <summary>
        /// 修改异常工价设置
        /// </summary>
        /// <returns>true=修改成功</returns>
        public override bool ModifyByID(long sItemID)
        {
            try
            {
                oCn.BeginTran();	//开始事务
                // Overwrites every field of row sItemID, including HPayMoney, which is appended
                // without quotes.
                oCn.RunProc("Update " + MvarItemKey + " set  HNumber='" + SqlText(oModel.HNumber) + "',HName='" + SqlText(oModel.HName) + "',HShortNumber='" + SqlText(oModel.HShortNumber) + "',HHelpCode='" + SqlText(oModel.HHelpCode) + "',HLevel=" + oModel.HLevel + ",HParentID=" + oModel.HParentID + ",HPayMoney=" + this.oModel.HPayMoney + ",HEndflag=" + Convert.ToString(oModel.HEndFlag ? 1 : 0) + ",HStopflag=" + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",HRemark= '" + SqlText(oModel.HRemark) + "' Where HItemID=" + sItemID, ref ClsPub.sExeReturnInfo);
                // Both codes get a trailing dot before being passed with the table name. For
                // example, new A1 and old A0 become 'A1.' and 'A0.'.
                oCn.RunProc("exec h_p_Gy_UpdateNumber '" + MvarItemKey + "','" + SqlText(oModel.HNumber) + ".','" + SqlText(HOldNumber) + ".'", ref ClsPub.sExeReturnInfo);

                // Whichever parent the edited model now names is flagged as a non-leaf.
                oCn.RunProc("Update " + this.MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID, ref ClsPub.sExeReturnInfo);
                oCn.Commit();

                return true;
            }
            catch (Exception Err)
            {
                //撤消事务
                oCn.RollBack();
                throw Err;
            }
        }

        /// <summary>
        ///自动判断父代码是否存在
        /// </summary>
        ///<param name="sCode">代码</param>
        /// <param name="sItemID">排除的ItemID</param>
        public override bool HavParentCode(string sCode, long sItemID)
        {
            DataSet Ds;	//结果集
            try
            {
                // Stopped items are ignored, and sItemID is excluded so the item being edited
                // cannot be its own parent.
                Ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HNumber='" + SqlText(sCode) + "' and HItemID<>" + sItemID, MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count <= 0)
                {
                    return false;
                }
                else
                {
                    //初始化
                    this.oModel.HItemID = Convert.ToInt64(Ds.Tables[0].Rows[0]["HItemID"]);
                    // Before returning true, the found item's HItemID is copied into
                    // oModel.HItemID, replacing what was there.
                    return true;	//返回成功
                }
            }
            catch (Exception Err)
            {
                throw Err;
            }
        }
    }
    #endregion
}
