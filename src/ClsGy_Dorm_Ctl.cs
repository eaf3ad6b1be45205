/*
 * Writes dorm rows to the Gy_Dorm table, named by MvarItemKey, including a quantity column. The
 * flow is the same as for the other tree tables here. Callers fill oModel, and HOldNumber for
 * edits, then call AddNew or ModifyByID, which run their statements in one transaction on oCn. On
 * any exception both methods roll back and rethrow. HavParentCode checks whether another active
 * row carries a given code and stores that row's ID in oModel.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Pub_Class;
using DBUtility;
using SQLHelper;

namespace DAL
{
    /// <summary>
    /// 宿舍设置控制类
    /// </summary>
    public class ClsGy_Dorm_Ctl : ClsGy_Base_Ctl
    {
        /// <summary>
        /// Holds the code before editing and must be set before ModifyByID, which sends it with a
        /// trailing dot to the number-update procedure.
        /// </summary>
        public string HOldNumber;
        public ClsGy_Dorm_Ctl()
        {
            MvarItemKey = "Gy_Dorm";
            MvarReportTitle = "宿舍设置";
            // This replaces the model created by the field initializer, which runs before the
            // constructor body.
            oModel = new Model.ClsGy_Dorm_Model();
        }

        SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        /// <summary>
        /// 宿舍设置模块的数据模型
        /// </summary>
        #region //宿舍设置数据模型
        public Model.ClsGy_Dorm_Model oModel = new Model.ClsGy_Dorm_Model();
        #endregion

        /// <summary>
        /// Turns each ' into '' so the text stays one literal, e.g. a'b gives a''b.
        /// </summary>
        private static string SqlStr(string sValue)
        {
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <returns></returns>
        #region//新增
        public override bool AddNew()
        {

            try
            {


                oCn.BeginTran();
                // HQty is concatenated as a bare number at the end of the column list, and the
                // flags are written as 1 or 0.
                oCn.RunProc("Insert into " + MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark,HQty)  " +
                    "Values('" + SqlStr(oModel.HNumber) + "','" + SqlStr(oModel.HName) + "','" + SqlStr(oModel.HHelpCode) + "','" + SqlStr(oModel.HShortNumber) + "'," + oModel.HParentID + "," + oModel.HLevel + "," + Convert.ToString(oModel.HEndFlag ? 1 : 0) +
                    "," + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",'" + SqlStr(oModel.HRemark) + "'," + oModel.HQty + ")", ref ClsPub.sExeReturnInfo);
                // The parent gains a child, so its end flag is set to 0; if this step fails, the
                // insert is rolled back with it.
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID + "", ref ClsPub.sExeReturnInfo);
                oCn.Commit();
                return true;
            }
            catch (Exception ex)
            {
                oCn.RollBack();
                throw (ex);
            }
        }
        #endregion

        /// <summary>
        /// 根据iD修改信息
        /// </summary>
        #region //根据iD修改信息
        public override bool ModifyByID(long sItemID)
        {
            try
            {
                oCn.BeginTran();
                // HQty is updated along with the shared tree columns. All columns are taken from
                // oModel, not from the stored row.
                oCn.RunProc("Update " + MvarItemKey + " set  HNumber='" + SqlStr(oModel.HNumber) + "',HName='" + SqlStr(oModel.HName) + "',HShortNumber='" + SqlStr(oModel.HShortNumber) + "',HHelpCode='" + SqlStr(oModel.HHelpCode) + "',HLevel=" + oModel.HLevel + "," +
                  "HParentID=" + oModel.HParentID + ",HEndflag=" + Convert.ToString(oModel.HEndFlag ? 1 : 0) + ",HStopflag=" + Convert.ToString(oModel.HStopflag ? 1 : 0) + "," +
                  "HQty=" + oModel.HQty + ",HRemark= '" + SqlStr(oModel.HRemark) + "'" +
                  " Where HItemID=" + sItemID + ""
          , ref ClsPub.sExeReturnInfo);
                //更改下级代码
                oCn.RunProc("exec h_p_Gy_UpdateNumber '" + MvarItemKey + "','" + SqlStr(oModel.HNumber) + ".','" + SqlStr(HOldNumber) + ".'", ref ClsPub.sExeReturnInfo);

                // Runs after the code update and clears the end flag on the parent set in oModel,
                // inside the same transaction.
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID + "", ref ClsPub.sExeReturnInfo);
                oCn.Commit();
                return true;
            }
            catch (Exception ex)
            {
                oCn.RollBack();
                throw (ex);
            }
        }
        #endregion

        /// <summary>
        /// 判断上级代码是否存在
        /// </summary>
        /// <param name="sCode">代码</param>
        /// <param name="sItemID">内码</param>
        /// <returns></returns>
        #region //判断上级代码是否存在
        public override bool HavParentCode(string sCode, long sItemID)
        {
            try
            {
                DataSet ds;
                // Only active rows other than sItemID count, so an edited row does not collide
                // with itself.
                ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HNumber='" + SqlStr(sCode) + "' and HItemID<>" + sItemID + "", MvarItemKey, ref ClsPub.sExeReturnInfo);

                if (ds.Tables[0].Rows.Count == 0)
                    return false;

                // The first hit's ID is written into oModel.HItemID, replacing whatever it held.
                oModel.HItemID = Convert.ToInt64(ds.Tables[0].Rows[0]["HItemID"]);
                return true;

            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
        #endregion
    }
}
