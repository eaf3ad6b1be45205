/*---------------------------------------------------------
 * 功能：维修项目设置控件
 * ************************************************************/
using System;
using System.Data;
using SQLHelper;
using DBUtility;
using Model;
using Pub_Class;
namespace DAL
{
    /// <summary>
    /// Writes rows of the Gy_Repair tree from the public oModel, using only the common item
    /// columns. Each save runs between BeginTran and Commit, and any exception calls RollBack and
    /// is rethrown.
    /// </summary>
    public class ClsGy_Repair_Ctl : ClsGy_Base_Ctl
    {
        ClsCN oCn = new ClsCN();
        public ClsGy_Repair_Model oModel = new ClsGy_Repair_Model();
        /// <summary>
        /// Number before editing. ModifyByID sends it to h_p_Gy_UpdateNumber, so the caller sets it
        /// before calling.
        /// </summary>
        public string HOldNumber;
        public ClsGy_Repair_Ctl()
        {
            MvarItemKey = "Gy_Repair";                           
            MvarReportTitle = "维修项目设置";
            oModel = new ClsGy_Repair_Model();
        }
        /// <summary>
        /// Doubles single quotes for use inside a '...' literal. Null becomes an empty literal once
        /// concatenated.
        /// </summary>
        private static string SqlText(string sValue)
        {
            return sValue == null ? null : sValue.Replace("'", "''");
        }
        /// <summary>
        /// 增加一条新的记录
        /// </summary>
        /// <returns>返回真时表示成功</returns>
        public override bool AddNew()
        {
            try
            {
                oCn.BeginTran();
                // The database supplies HItemID. The flags are stored as 1 or 0, and HParentID and
                // HLevel are written as plain numbers.
                oCn.RunProc("Insert into " + MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark)  Values('"
                    + SqlText(oModel.HNumber) + "','" + SqlText(oModel.HName) + "','" + SqlText(oModel.HHelpCode) + "','" + SqlText(oModel.HShortNumber) + "'," + oModel.HParentID.ToString()
                    + "," + oModel.HLevel.ToString() + "," + Convert.ToString(oModel.HEndFlag ? 1 : 0) + "," + Convert.ToString(oModel.HStopflag ? 1 : 0)
                    + ",'" + SqlText(oModel.HRemark) + "')", ref ClsPub.sExeReturnInfo);
                // Sets HEndflag to 0 on the parent row named by HParentID. With no matching row,
                // nothing is updated.
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID, ref ClsPub.sExeReturnInfo);
                oCn.Commit();
                return true;
            }
            catch (Exception e)
            {
                oCn.RollBack();
                throw e;
            }
        }
        /// <summary>
        /// 按主键更新一条记录
        /// </summary>
        /// <param name="sItemID">记录的主键值</param>
        /// <returns>返回真时表示成功</returns>
        public override bool ModifyByID(long sItemID)
        {
            try
            {
                oCn.BeginTran();
                oCn.RunProc("Update " + MvarItemKey + " set  HNumber='" + SqlText(oModel.HNumber) + "',HName='" + SqlText(oModel.HName) + "',HShortNumber='" + SqlText(oModel.HShortNumber) + "',HHelpCode='" + SqlText(oModel.HHelpCode) + "',HLevel=" + oModel.HLevel.ToString() + ",HParentID=" + oModel.HParentID.ToString() + ",HEndflag=" + Convert.ToString(oModel.HEndFlag ? 1 : 0) + ",HStopflag=" + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",HRemark= '" + SqlText(oModel.HRemark) + "' Where HItemID=" + sItemID, ref ClsPub.sExeReturnInfo);
                // Called after the row itself is saved. The new and old numbers each get a
                // trailing dot, e.g. 03 is sent as '03.'.
                oCn.RunProc("exec h_p_Gy_UpdateNumber '" + MvarItemKey + "','" + SqlText(oModel.HNumber) + ".','" + SqlText(HOldNumber) + ".'", ref ClsPub.sExeReturnInfo);
                // Uses the HParentID now held in oModel, so only that parent row is changed.
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID, ref ClsPub.sExeReturnInfo);
                oCn.Commit();
                return true;
            }
            catch (Exception e)
            {
                oCn.RollBack();
                throw e;
            }
        }

        public override bool HavParentCode(string sCode, long sItemID)
        {
            try
            {
                // Only active rows other than sItemID are searched, so a hit means the number is
                // used by another record.
                DataSet DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HNumber='" + SqlText(sCode) + "' and HItemID<>" + sItemID, MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (DS.Tables[0].Rows.Count == 0) return false;
                // Stores the matching record's ID in oModel.HItemID and replaces whatever was
                // there.
                oModel.HItemID = Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
