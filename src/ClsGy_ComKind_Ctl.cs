/*
 * Writes company-nature records to the Gy_ComKind table. AddNew inserts the fields of oModel,
 * ModifyByID rewrites the row with a given ID, and HavParentCode checks whether another active row
 * already uses a code. Both writes run in one transaction on oCn, commit only after every
 * statement succeeds, and on any exception roll back and rethrow. Each write ends by setting
 * HEndflag to 0 on the row whose HItemID equals oModel.HParentID. ModifyByID also passes the new
 * code and HOldNumber to h_p_Gy_UpdateNumber, so HOldNumber has to hold the row's previous code
 * before that call.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using DBUtility;
using Model;
using SQLHelper;
using Pub_Class;
namespace DAL
{
    /// <summary>
    /// 公司性质设置增删改
    /// </summary>
    public class ClsGy_ComKind_Ctl : DBUtility.ClsGy_Base_Ctl
    {
        public Model.ClsGy_ComKind_Model oModel = new ClsGy_ComKind_Model();
        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        /// <summary>
        /// Previous code of the row being edited; a null value reaches the procedure as an empty
        /// string.
        /// </summary>
        public string HOldNumber = null;
        public ClsGy_ComKind_Ctl()
        {
            MvarItemKey = "Gy_ComKind";
            MvarReportTitle = "公司性质设置";
            oModel = new Model.ClsGy_ComKind_Model();
        }

        /// <summary>
        /// Prepares text for a quoted SQL literal: null becomes empty and each single quote is
        /// doubled, so Bob's turns into Bob''s.
        /// </summary>
        private static string SqlText(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        /// <summary>
        /// 增加公司性质设置
        /// </summary>
        public override bool AddNew()
        {
            try
            {
                oCn.BeginTran();
                // HItemID is not in the column list, so the database supplies it; booleans go in
                // as 1 or 0 and numeric fields unquoted.
                oCn.RunProc("Insert into " + MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark)  Values('"
                        + SqlText(oModel.HNumber) + "','" + SqlText(oModel.HName) + "','" + SqlText(oModel.HHelpCode) + "','" + SqlText(oModel.HShortNumber) + "',"
                        + oModel.HParentID.ToString() + "," + oModel.HLevel.ToString() + "," + Convert.ToString(oModel.HEndFlag ? 1 : 0)
                        + "," + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",'" + SqlText(oModel.HRemark) + "')", ref ClsPub.sExeReturnInfo);
                // With HParentID 0 this changes a row only if one has HItemID 0.
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID + "", ref ClsPub.sExeReturnInfo);
                oCn.Commit();
                return true;
            }
            catch (Exception ee)
            {
                oCn.RollBack();
                throw (ee);
            }
        }

        /// <summary>
        /// 修改公司性质设置
        /// </summary>
        public override bool ModifyByID(long sItemID)
        {
            try
            {
                oCn.BeginTran();
                oCn.RunProc("Update " + MvarItemKey + " set  HNumber='" + SqlText(oModel.HNumber) + "',HName='" + SqlText(oModel.HName) + "',HShortNumber='"
                            + SqlText(oModel.HShortNumber) + "',HHelpCode='" + SqlText(oModel.HHelpCode) + "',HLevel=" + oModel.HLevel.ToString() + ",HParentID="
                            + oModel.HParentID.ToString() + ",HEndflag=" + Convert.ToString(oModel.HEndFlag ? 1 : 0) + ",HStopflag=" + Convert.ToString(oModel.HStopflag ? 1 : 0)
                            + ",HRemark= '" + SqlText(oModel.HRemark) + "' Where HItemID=" + sItemID + "", ref Pub_Class.ClsPub.sExeReturnInfo);
                // Both codes get a trailing period, so changing code 01 to 02 passes '02.' as the
                // new code and '01.' as the old.
                oCn.RunProc("exec h_p_Gy_UpdateNumber '" + MvarItemKey + "','" + SqlText(oModel.HNumber) + ".','" + SqlText(HOldNumber) + ".'", ref ClsPub.sExeReturnInfo);
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID + "", ref ClsPub.sExeReturnInfo);
                oCn.Commit();
                return true;
            }
            catch (Exception ee)
            {
                oCn.RollBack();
                throw (ee);
            }
        }

        public override bool HavParentCode(string sCode, long sItemID)//根据代码判断“公司性质设置”是否已有记录
        {
            try
            {
                // HItemID<>sItemID keeps the row being edited from matching its own code, and
                // stopped rows are ignored. On a match, oModel.HItemID is overwritten with the
                // found row's ID.
                DataSet oRes = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HNumber='" + SqlText(sCode) + "' and HItemID<>" + sItemID + "", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (oRes.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                oModel.HItemID = Convert.ToInt64(oRes.Tables[0].Rows[0]["HItemID"]);
                return true;
            }
            catch (Exception ee)
            {
                throw (ee);
            }
        }

    }
}
