/*
 * Writes records of the Gy_Duty table, taking every value from oModel and, for edits, the prior
 * number from HOldNumber. AddNew and ModifyByID each open a transaction on oCn, run their
 * statements, and commit, or roll back and rethrow on any exception. Each write finishes by
 * setting HEndflag=0 on the row whose ID is oModel.HParentID. HavParentCode reports whether
 * another active row uses a number.
 */
using System;
using System.Data;
using SQLHelper;
using Pub_Class;
using DBUtility;
using Model;

namespace DAL
{
    public class ClsGy_Duty_Ctl : ClsGy_Base_Ctl
    {
        ClsCN oCn = new ClsCN();
        public ClsGy_Duty_Model oModel = new ClsGy_Duty_Model();
        /// <summary>
        /// Number before the edit. ModifyByID hands it to h_p_Gy_UpdateNumber, so assign it before
        /// calling.
        /// </summary>
        public string HOldNumber;

        public ClsGy_Duty_Ctl()
        {
            MvarItemKey = "Gy_Duty";
            MvarReportTitle = "职务设置";
            oModel = new ClsGy_Duty_Model();
        }

        /// <summary>
        /// Turns each ' into '' so the text can be embedded in a quoted SQL literal, e.g. a'b gives
        /// a''b. Null is returned as null and adds nothing to the string.
        /// </summary>
        private static string SqlText(string sValue)
        {
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        public override bool AddNew()
        {
            try
            {
                oCn.BeginTran();
                // HUserGroupID is written unquoted after HParentID. The two flags are stored as 1
                // or 0.
                oCn.RunProc("Insert into " + MvarItemKey
                    + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HUserGroupID,HLevel,HEndFlag,HStopflag,HRemark) "
                    + " Values('" + SqlText(oModel.HNumber) + "','" + SqlText(oModel.HName) + "','" + SqlText(oModel.HHelpCode)
                    + "','" + SqlText(oModel.HShortNumber) + "'," + oModel.HParentID.ToString()
                    + "," + oModel.HUserGroupID.ToString()
                    + "," + oModel.HLevel.ToString() + "," + Convert.ToString(oModel.HEndFlag ? 1 : 0)
                    + "," + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",'" + SqlText(oModel.HRemark) + "')"
                    , ref ClsPub.sExeReturnInfo );
                // Because this shares the insert's transaction, the parent's flag is cleared only
                // with a stored child. If no row has that ID, nothing changes.
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID
                    , ref ClsPub.sExeReturnInfo);
                oCn.Commit();
                return true;
            }
            catch (Exception e)
            {
                // Rolls back the partial transaction, then rethrows so the caller sees the
                // failure.
                oCn.RollBack();
                throw (e);
            }
        }

        public override bool ModifyByID(long sItemID)
        {
            try
            {
                oCn.BeginTran();
                // Every column, including HUserGroupID, is overwritten from oModel for row
                // sItemID.
                oCn.RunProc("Update " + MvarItemKey + " set " +
                    " HNumber='" + SqlText(oModel.HNumber) + "',HName='" + SqlText(oModel.HName) + "',HShortNumber='" + SqlText(oModel.HShortNumber)
                    + "',HHelpCode='" + SqlText(oModel.HHelpCode) + "',HLevel=" + oModel.HLevel.ToString()
                    + ",HParentID=" + oModel.HParentID.ToString() 
                    + ",HUserGroupID=" + oModel.HUserGroupID.ToString()
                    + ",HEndflag=" + Convert.ToString(oModel.HEndFlag ? 1 : 0)
                    + ",HStopflag=" + Convert.ToString(oModel.HStopflag ? 1 : 0)
                    + ",HRemark= '" + SqlText(oModel.HRemark) + "' "
                    + " Where HItemID=" + sItemID.ToString(), ref ClsPub.sExeReturnInfo);
                // Both numbers are sent with a dot appended, e.g. new 03 and old 02 become 03. and
                // 02., after the row has been updated.
                oCn.RunProc("exec h_p_Gy_UpdateNumber '"+MvarItemKey+"','"+SqlText(oModel.HNumber)
                        + ".','"+SqlText(HOldNumber)+ ".'"
                        , ref ClsPub.sExeReturnInfo);
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID
                    , ref ClsPub.sExeReturnInfo);
                oCn.Commit();
                return true;
            }
            catch (Exception e)
            {
                oCn.RollBack();
                throw (e);
            }
        }

        /// <summary>
        /// Returns true if an active row other than sItemID already carries number sCode, and false
        /// when none does.
        /// </summary>
        public override bool HavParentCode(string sCode, long sItemID)
        {
            DataSet DS;
            try
            {
                DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HNumber='" + SqlText(sCode) + "' "
                    + " and HItemID<>" + sItemID.ToString(), MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (DS.Tables[0].Rows.Count == 0)
                    return false;
                // Overwrites oModel.HItemID with the first match's ID.
                oModel.HItemID = Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
                return true;
            }
            catch (Exception e)
            {
                throw (e);
            }
        }

    }
}
