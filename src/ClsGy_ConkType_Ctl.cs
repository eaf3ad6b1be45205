/*
 * Writes records of the Gy_ConkType table. The caller fills oModel, and HOldNumber before an edit,
 * then calls AddNew or ModifyByID. Each of those runs all its statements in one transaction on
 * oCn, committing them together or rolling back and rethrowing. Both writes also clear HEndflag on
 * the row that oModel.HParentID names. HavParentCode checks whether another active row already
 * uses a number.
 */
using System;
using System.Data;
using SQLHelper;
using Pub_Class;
using DBUtility;
using Model;

namespace DAL
{
    public class ClsGy_ConkType_Ctl : ClsGy_Base_Ctl
    {
        ClsCN oCn = new ClsCN();
        public ClsGy_ConkType_Model oModel = new ClsGy_ConkType_Model();
        /// <summary>
        /// Number the record had before editing. ModifyByID passes it to h_p_Gy_UpdateNumber, so it
        /// must be set before that call.
        /// </summary>
        public string HOldNumber;

        public ClsGy_ConkType_Ctl()
        {
            MvarItemKey = "Gy_ConkType";
            MvarReportTitle = "故障类别设置";
            oModel = new ClsGy_ConkType_Model();
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b. Null stays null and concatenates as an empty string.
        /// </summary>
        private static string SqlText(string sValue)
        {
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        /// <summary>
        /// Booleans are written as 1 or 0. True is returned only after Commit, so a failure never
        /// reports success.
        /// </summary>
        public override bool AddNew()
        {
            try
            {
                oCn.BeginTran();
                oCn.RunProc("Insert into " + MvarItemKey
                    + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark) "
                    + " Values('" + SqlText(oModel.HNumber) + "','" + SqlText(oModel.HName) + "','" + SqlText(oModel.HHelpCode)
                    + "','" + SqlText(oModel.HShortNumber) + "'," + oModel.HParentID.ToString()
                    + "," + oModel.HLevel.ToString() + "," + Convert.ToString(oModel.HEndFlag ? 1 : 0)
                    + "," + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",'" + SqlText(oModel.HRemark) + "')"
                    , ref ClsPub.sExeReturnInfo );
                // This runs in the same transaction as the insert, so the parent loses its
                // HEndflag only if the new row is stored. A HParentID that matches no row updates
                // nothing.
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID
                    , ref ClsPub.sExeReturnInfo);
                oCn.Commit();
                return true;
            }
            catch (Exception e)
            {
                // Undoes every statement already run in this transaction, then passes the
                // exception to the caller.
                oCn.RollBack();
                throw (e);
            }
        }

        public override bool ModifyByID(long sItemID)
        {
            try
            {
                oCn.BeginTran();
                oCn.RunProc("Update " + MvarItemKey + " set " +
                    " HNumber='" + SqlText(oModel.HNumber) + "',HName='" + SqlText(oModel.HName) + "',HShortNumber='" + SqlText(oModel.HShortNumber)
                    + "',HHelpCode='" + SqlText(oModel.HHelpCode) + "',HLevel=" + oModel.HLevel.ToString()
                    + ",HParentID=" + oModel.HParentID.ToString()
                    + ",HEndflag=" + Convert.ToString(oModel.HEndFlag ? 1 : 0)
                    + ",HStopflag=" + Convert.ToString(oModel.HStopflag ? 1 : 0)
                    + ",HRemark= '" + SqlText(oModel.HRemark) + "' "
                    + " Where HItemID=" + sItemID.ToString(), ref ClsPub.sExeReturnInfo);
                // Runs after the row update and sends the table name plus the new and old numbers,
                // each with a dot appended: 0102 and 0101 are sent as 0102. and 0101.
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
        /// Returns true when a row with HStopflag=0, other than sItemID, already has the number
        /// sCode.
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
                // Leaves the first match's ID in oModel.HItemID, which overwrites the ID held in
                // the shared model.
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
