/*
 * Writes records of the Gy_ClassTimePrjGroup table, a tree of numbered items linked by HParentID.
 * AddNew and ModifyByID build SQL text from the public oModel and pass every string field through
 * SqlText. They run their statements between BeginTran and Commit, and call RollBack and rethrow
 * if any step throws. Both then clear HEndflag on the parent row. ModifyByID also reads
 * HOldNumber, which the caller sets to the number held before the edit. HavParentCode checks
 * whether another non-stopped record already uses a given number.
 */
using System;
using System.Data;
using SQLHelper;
using DBUtility;
using Model;
using Pub_Class;

/*---------------------------------------------------------
 * 功能：核算方式组设置控件
 * ***********************************/

namespace DAL
{
    public class ClsGy_ClassTimePrjGroup_Ctl : ClsGy_Base_Ctl
    {
        ClsCN oCn = new ClsCN();
        public ClsGy_ClassTimePrjGroup_Model oModel = new ClsGy_ClassTimePrjGroup_Model();
        /// <summary>
        /// Number the record had before editing. ModifyByID passes it to h_p_Gy_UpdateNumber, so it
        /// must be assigned before that call.
        /// </summary>
        public string HOldNumber;
        
        public ClsGy_ClassTimePrjGroup_Ctl()
        {
            MvarItemKey = "Gy_ClassTimePrjGroup";
            MvarReportTitle = "核算方式组设置";
            oModel = new ClsGy_ClassTimePrjGroup_Model();
        }
        /// <summary>
        /// Doubles each single quote so the value fits inside a '...' literal, e.g. O'Neil becomes
        /// O''Neil. Null returns null, which string concatenation turns into an empty literal ''.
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
                // HItemID is not in the column list, so its value comes from the database. Boolean
                // flags are written as 1 or 0, and HParentID, HLevel, HDeptID and HGroupID go in
                // unquoted as numbers.
                oCn.RunProc("Insert into " + MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark,HDeptID,HGroupID)"
                    + "  Values('"
                    + SqlText(oModel.HNumber) + "','" + SqlText(oModel.HName) + "','" + SqlText(oModel.HHelpCode) + "','" + SqlText(oModel.HShortNumber) + "'," + oModel.HParentID.ToString()
                    + "," + oModel.HLevel.ToString() + "," + Convert.ToString(oModel.HEndFlag ? 1 : 0) + "," + Convert.ToString(oModel.HStopflag ? 1 : 0)
                    + ",'" + SqlText(oModel.HRemark) + "'," + oModel.HDeptID.ToString() + "," + oModel.HGroupID.ToString() +")", ref ClsPub.sExeReturnInfo);
                // Runs after the insert and sets HEndflag to 0 on the row whose HItemID equals the
                // new record's HParentID. If no row has that ID, nothing changes.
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
                oCn.RunProc("Update " + MvarItemKey + " set  HNumber='" + SqlText(oModel.HNumber) + "',HName='" + SqlText(oModel.HName) + "',HShortNumber='" + SqlText(oModel.HShortNumber) + "',HHelpCode='" + SqlText(oModel.HHelpCode) + "',HLevel=" + oModel.HLevel.ToString() + ",HParentID=" + oModel.HParentID.ToString() + ",HEndflag=" + Convert.ToString(oModel.HEndFlag ? 1 : 0) + ",HStopflag=" + Convert.ToString(oModel.HStopflag ? 1 : 0) 
                    + ",HDeptID=" + oModel.HDeptID.ToString() + ",HGroupID="+oModel.HGroupID.ToString() +",HRemark= '" + SqlText(oModel.HRemark) + "' Where HItemID=" + sItemID, ref ClsPub.sExeReturnInfo);
                // Runs after the row update and passes the table name and the new and old numbers,
                // each with a dot appended, e.g. 01.02 is sent as '01.02.'. A null HOldNumber is
                // sent as '.'.
                oCn.RunProc("exec h_p_Gy_UpdateNumber '" + MvarItemKey + "','" + SqlText(oModel.HNumber) + ".','" + SqlText(HOldNumber) + ".'", ref ClsPub.sExeReturnInfo);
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
                // HItemID<>sItemID leaves out the record itself, and HStopflag=0 leaves out
                // stopped rows, so a hit means some other active record uses sCode.
                DataSet DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HNumber='" + SqlText(sCode) + "' and HItemID<>" + sItemID, MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (DS.Tables[0].Rows.Count == 0) return false;
                // Side effect: oModel.HItemID is overwritten with the first match's ID.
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
