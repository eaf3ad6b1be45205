/*
 * Writes records of the Gy_Shifts tree from the public oModel. Besides the common item fields,
 * each shift stores HDeptID, begin and end times as quoted text, and HWorkTimes as a number.
 * AddNew and ModifyByID run their statements between BeginTran and Commit, and call RollBack and
 * rethrow on any exception. After writing, both set HEndflag to 0 on the parent row. HavParentCode
 * reports whether another active shift already uses a number.
 */
using System;
using System.Data;
using SQLHelper;
using DBUtility;
using Model;
using Pub_Class;

/*---------------------------------------------------------
 * 功能：班次设置控件
 * **********************************************************/

namespace DAL
{
    public class ClsGy_Shifts_Ctl : ClsGy_Base_Ctl
    {
        ClsCN oCn = new ClsCN();
        public ClsGy_Shifts_Model oModel = new ClsGy_Shifts_Model();
        /// <summary>
        /// Number the shift had before editing. ModifyByID sends it to h_p_Gy_UpdateNumber, so it
        /// has to be set before that call.
        /// </summary>
        public string HOldNumber;
        public ClsGy_Shifts_Ctl()
        {
            MvarItemKey = "Gy_Shifts";
            MvarReportTitle = "班次设置";
            oModel = new ClsGy_Shifts_Model();
        }
        /// <summary>
        /// Doubles single quotes for a '...' literal, e.g. A'B becomes A''B. A null input ends up
        /// as an empty literal ''.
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
                // HBeginTimes and HEndTimes are inserted as quoted strings, exactly as held in the
                // model. HWorkTimes goes in unquoted, so its ToString() form is what the database
                // parses.
                oCn.RunProc("Insert into " + MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HDeptID,HBeginTimes,HEndTimes,HWorkTimes,HLevel,HEndFlag,HStopflag,HRemark)"
                    + "  Values('"
                    + SqlText(oModel.HNumber) + "','" + SqlText(oModel.HName) + "','" + SqlText(oModel.HHelpCode) + "','" + SqlText(oModel.HShortNumber) + "'," + oModel.HParentID.ToString()
                    + "," + oModel.HDeptID.ToString() + ",'" + SqlText(oModel.HBeginTimes) + "','" + SqlText(oModel.HEndTimes) + "'," + oModel.HWorkTimes.ToString()

                    + "," + oModel.HLevel.ToString() + "," + Convert.ToString(oModel.HEndFlag ? 1 : 0) + "," + Convert.ToString(oModel.HStopflag ? 1 : 0)
                    + ",'" + SqlText(oModel.HRemark) + "')", ref ClsPub.sExeReturnInfo);
                // Runs after the insert and sets HEndflag to 0 on the row with HItemID equal to
                // HParentID. It has no effect when no such row exists.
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
                oCn.RunProc("Update " + MvarItemKey + " set  HNumber='" + SqlText(oModel.HNumber) + "',HName='" + SqlText(oModel.HName) + "',HShortNumber='" + SqlText(oModel.HShortNumber) + "',HHelpCode='" + SqlText(oModel.HHelpCode) + "',HLevel=" + oModel.HLevel.ToString() + ",HParentID=" + oModel.HParentID.ToString() + ",HEndflag=" + Convert.ToString(oModel.HEndFlag ? 1 : 0) + ",HStopflag=" + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",HDeptID=" + oModel.HDeptID.ToString()
                    + ",HBeginTimes='" + SqlText(oModel.HBeginTimes) + "',HEndTimes='" + SqlText(oModel.HEndTimes) + "',HWorkTimes=" + oModel.HWorkTimes.ToString() + ",HRemark= '" + SqlText(oModel.HRemark) + "' Where HItemID=" + sItemID, ref ClsPub.sExeReturnInfo);

                // Runs after the row update. The new and old numbers are each sent with a trailing
                // dot, and a null HOldNumber is sent as '.'.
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
                // Ignores stopped rows and the record sItemID itself, so a hit means another
                // active shift has this number.
                DataSet DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HNumber='" + SqlText(sCode) + "' and HItemID<>" + sItemID, MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (DS.Tables[0].Rows.Count == 0) return false;
                // Overwrites oModel.HItemID with the first match's ID.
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
