/*
 * Saves repair-acceptance items in Gy_RepairCheck. AddNew and ModifyByID build SQL from oModel,
 * run it in a transaction on oCn, and on any exception roll back and rethrow. After writing a row,
 * both methods set HEndflag=0 on the parent given by HParentID. ModifyByID first calls a stored
 * procedure with the new number and HOldNumber, which the caller must set. HavParentCode finds
 * another active row holding a given number.
 */
using System;
using System.Data;
using Pub_Class;
using SQLHelper;
using DBUtility;
using Model;

namespace DAL
{
    /// <summary>
    /// 维修验收项目类
    /// </summary>
    public class ClsGy_RepairCheck_Ctl : ClsGy_Base_Ctl
    {
        #region 字段属性
        /// <summary>
        /// Number before the edit. It must be set before ModifyByID, which sends it to the stored
        /// procedure.
        /// </summary>
        public string HOldNumber;
        //
        public ClsGy_RepairCheck_Model oModel = new ClsGy_RepairCheck_Model();

        /// <summary>
        /// Connection used for every query here. Its transaction spans all the statements of one
        /// AddNew or ModifyByID call.
        /// </summary>
        private ClsCN oCn = new ClsCN();
        #endregion

        #region 构造函数
        public ClsGy_RepairCheck_Ctl()
            : base()
        {
            MvarItemKey = "Gy_RepairCheck";
            MvarReportTitle = "维修验收项目设置";
            oModel = new ClsGy_RepairCheck_Model();
        }
        #endregion

        #region 函数定义
        /// <summary>
        /// Returns the text with each ' turned into '', e.g. a'b becomes a''b. Null comes back as
        /// null and concatenates as an empty string.
        /// </summary>
        private static string SqlStr(string sValue)
        {
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        /// <summary>
        /// 增加一条记录
        /// </summary>
        /// <returns></returns>
        public override bool AddNew()
        {
            try
            {
                oCn.BeginTran();
                // HEndFlag and HStopflag become 1/0 literals. HParentID and HLevel are numeric and
                // left unquoted.
                string Sql = "Insert into " + MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark) " +
                               " Values('" + SqlStr(oModel.HNumber) + "','" + SqlStr(oModel.HName) + "','" + SqlStr(oModel.HHelpCode) + "','" + SqlStr(oModel.HShortNumber) + "'," + oModel.HParentID + "," + oModel.HLevel + "," +
                                   "" + Convert.ToString(oModel.HEndFlag ? 1 : 0) + "," + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",'" + SqlStr(oModel.HRemark) + "')";
                oCn.RunProc(Sql, ref ClsPub.sExeReturnInfo);

                //修改上级编码状态
                Sql = "Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID;
                // Marks the parent row with HEndflag=0. An HParentID matching no row leaves the
                // table unchanged.
                oCn.RunProc(Sql, ref ClsPub.sExeReturnInfo);
                // Commits the insert and the parent update together. There is no false return
                // path: success returns true, and failure throws after rollback.
                oCn.Commit();
                return true;
            }
            catch (Exception oerr)
            {
                oCn.RollBack();
                throw oerr;
            }
        }

        /// <summary>
        /// 根据Id修改一条记录
        /// </summary>
        /// <param name="sItemID"></param>
        /// <returns></returns>
        public override bool ModifyByID(long sItemID)
        {
            try
            {
                oCn.BeginTran();
                string Sql = "Update " + MvarItemKey + " set  HNumber='" + SqlStr(oModel.HNumber) + "',HName='" + SqlStr(oModel.HName) +
                    "',HShortNumber='" + SqlStr(oModel.HShortNumber) + "',HHelpCode='" + SqlStr(oModel.HHelpCode) + "',HLevel=" + oModel.HLevel +
                    ",HParentID=" + oModel.HParentID + ",HEndflag=" + Convert.ToString(oModel.HEndFlag ? 1 : 0) + ",HStopflag=" + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",HRemark= '" + SqlStr(oModel.HRemark) +
                    "' Where HItemID=" + sItemID;
                oCn.RunProc(Sql, ref ClsPub.sExeReturnInfo);
                //修改下级编码
                Sql = "exec h_p_Gy_UpdateNumber '" + MvarItemKey + "','" + SqlStr(oModel.HNumber) + ".','" + SqlStr(HOldNumber) + ".'";
                // Executes between the row update and the parent update within one transaction.
                // Both numbers carry an appended dot, e.g. '05.' and '04.'.
                oCn.RunProc(Sql, ref ClsPub.sExeReturnInfo);
                //修改上级编码状态
                Sql = "Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID;
                // Uses the HParentID just written, so after a parent change the new parent gets
                // HEndflag=0.
                oCn.RunProc(Sql, ref ClsPub.sExeReturnInfo);
                // All three statements persist together here, or none do if any of them throws
                // first.
                oCn.Commit();
                return true;
            }
            catch (Exception oerr)
            {
                oCn.RollBack();
                throw oerr;
            }
        }

        /// <summary>
        /// 判断编码是否重复
        /// </summary>
        /// <param name="sCode"></param>
        /// <param name="sItemID"></param>
        /// <returns></returns>
        public override bool HavParentCode(string sCode, long sItemID)
        {
            DataSet oDs;
            try
            {
                // Counts only active rows other than sItemID. When the edited row itself is the
                // only holder of sCode, the result is false.
                oDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HNumber='" + SqlStr(sCode) + "' and HItemID<>" + sItemID + "",
                    MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (oDs.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                else
                {
                    // Leaves the id of the first clashing row in oModel.HItemID, overwriting the
                    // model's previous id.
                    oModel.HItemID = Convert.ToInt64(oDs.Tables[0].Rows[0]["HItemID"]);
                    return true;
                }
            }
            catch (Exception oerr)
            {
                throw oerr;
            }
        }
        #endregion
    }
}
