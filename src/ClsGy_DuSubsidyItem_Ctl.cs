/*
 * Writes rows to the Gy_DuSubsidyItem table, named by MvarItemKey, within the shared code tree.
 * Each row also describes a field by caption, SQL column name, data type, length and flags. AddNew
 * inserts the row, clears the parent's end flag and calls Fun_AddField with the column name, type
 * and length, all before a single commit. ModifyByID updates only part of the columns and re-codes
 * children through the number-update procedure using HOldNumber. Both methods roll back and
 * rethrow on any exception. HavParentCode finds another active row by code.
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
    /// 扣补资料设置控制类
    /// </summary>
    public class ClsGy_DuSubsidyItem_Ctl : ClsGy_Base_Ctl
    {
        /// <summary>
        /// Set this to the code before editing; ModifyByID passes it, dot-suffixed, as the old
        /// code.
        /// </summary>
        public string HOldNumber;
        public ClsGy_DuSubsidyItem_Ctl()
        {
            MvarItemKey = "Gy_DuSubsidyItem";
            MvarReportTitle = "扣补资料设置";
            oModel = new Model.ClsGy_DuSubsidyItem_Model();
        }

        SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        /// <summary>
        /// 扣补资料设置模块的数据模型
        /// </summary>
        #region //扣补资料设置数据模型
        public Model.ClsGy_DuSubsidyItem_Model oModel = new Model.ClsGy_DuSubsidyItem_Model();
        #endregion

        /// <summary>
        /// Replaces each ' with '' before the value goes into a quoted literal; null becomes an
        /// empty string when concatenated.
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
                // HSno and HLength go in as bare numbers, HSys and HMustSave through
                // ClsPub.BoolToString, and the remaining text fields as quoted literals.
                oCn.RunProc("Insert into " + MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark,HSno,HType,HCaption,HSQLColumnName,HDataType,HDefaultValue,HLength,HSys,HSearch,HMustSave,HSearchTable,HTable)  " +
                  "Values('" + SqlStr(oModel.HNumber) + "','" + SqlStr(oModel.HName) + "','" + SqlStr(oModel.HHelpCode) + "','" + SqlStr(oModel.HShortNumber) + "'," + oModel.HParentID + "," + oModel.HLevel + "," + Convert.ToString(oModel.HEndFlag ? 1 : 0) +
                  "," + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",'" + SqlStr(oModel.HRemark) + "'," + oModel.HSno + ",'" + SqlStr(oModel.HType) + "','" + SqlStr(oModel.HCaption) + "','" + SqlStr(oModel.HSQLColumnName) + "','" + SqlStr(oModel.HDataType) + "','" + SqlStr(oModel.HDefaultValue) + "'," + oModel.HLength + "," + ClsPub.BoolToString(oModel.HSys) + ",'" + SqlStr(oModel.HSearch) + "'," + ClsPub.BoolToString(oModel.HMustSave) + ",'" + SqlStr(oModel.HSearchTable) + "','" + SqlStr(oModel.HTable) + "')", ref ClsPub.sExeReturnInfo);


                // Marks the parent as no longer an end node before the field step runs.
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID + "", ref ClsPub.sExeReturnInfo);

                // Receives the new row's column name, data type and length as text, together with
                // the same oCn. Because it runs before Commit, an exception here also rolls back
                // the insert.
                DBUtility.Xt_BaseBillFun.Fun_AddField(oModel.HSQLColumnName, oModel.HDataType, oModel.HLength.ToString(), oCn);
                // Commits only after the insert, the parent update and Fun_AddField have all
                // returned.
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
                // Only the tree columns, HSno, HType and HRemark change here. HCaption,
                // HSQLColumnName, HDataType, HDefaultValue, HLength, HSys, HSearch, HMustSave,
                // HSearchTable and HTable keep their stored values, and Fun_AddField is not
                // called.
                oCn.RunProc("Update " + MvarItemKey + " set  HNumber='" + SqlStr(oModel.HNumber) + "',HName='" + SqlStr(oModel.HName) + "',HShortNumber='" + SqlStr(oModel.HShortNumber) + "',HHelpCode='" + SqlStr(oModel.HHelpCode) + "',HLevel=" + oModel.HLevel + "," +
                    "HParentID=" + oModel.HParentID + ",HEndflag=" + Convert.ToString(oModel.HEndFlag ? 1 : 0) + ",HStopflag=" + Convert.ToString(oModel.HStopflag ? 1 : 0) + "," +
                    "HSno=" + oModel.HSno + ",HType='" + SqlStr(oModel.HType) + "',HRemark= '" + SqlStr(oModel.HRemark) + "'" +
                    " Where HItemID=" + sItemID + ""
            , ref ClsPub.sExeReturnInfo);

                //更改下级代码
                oCn.RunProc("exec h_p_Gy_UpdateNumber '" + MvarItemKey + "','" + SqlStr(oModel.HNumber) + ".','" + SqlStr(HOldNumber) + ".'", ref ClsPub.sExeReturnInfo);


                // Clears the end flag of the parent in oModel in the same transaction as the code
                // changes above.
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
                // Matches only active rows and excludes sItemID, so a row's own code is not
                // reported.
                ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HNumber='" + SqlStr(sCode) + "' and HItemID<>" + sItemID + "", MvarItemKey, ref ClsPub.sExeReturnInfo);

                if (ds.Tables[0].Rows.Count == 0)
                    return false;

                // Stores the first match's ID in oModel.HItemID; any later matches are ignored.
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
