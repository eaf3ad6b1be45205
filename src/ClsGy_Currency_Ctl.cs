/*
 * Writes records of the Gy_Currency table from oModel, with HOldNumber set before an edit. AddNew
 * inserts a row, ModifyByID rewrites one by ID, and each wraps its statements in a single oCn
 * transaction that is committed as a whole or rolled back with the exception rethrown. After
 * either write, the row that HParentID points to gets HEndflag set to 0. HavParentCode finds
 * whether an active row other than the given one holds a number.
 */
using System;
using System.Data;
using SQLHelper;
using Pub_Class;
using DBUtility;
using Model;

namespace DAL
{
    public class ClsGy_Currency_Ctl : ClsGy_Base_Ctl
    {
        ClsCN oCn = new ClsCN();
        public ClsGy_Currency_Model oModel = new ClsGy_Currency_Model();
        /// <summary>
        /// Earlier number of the edited record. ModifyByID reads it for the h_p_Gy_UpdateNumber
        /// call, so set it first.
        /// </summary>
        public string HOldNumber;

        public ClsGy_Currency_Ctl()
        {
            MvarItemKey = "Gy_Currency";
            MvarReportTitle = "货币设置";
            oModel = new ClsGy_Currency_Model();
        }

        /// <summary>
        /// Escapes single quotes by doubling them, e.g. a'b becomes a''b, so text fits between
        /// quotes in SQL. A null value remains null and joins the string as empty text.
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
                // HScale and HExchangeRate are appended unquoted as numeric literals through
                // ToString, after the text fields. Flags become 1 or 0.
                oCn.RunProc("Insert into " + MvarItemKey
                    + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark,HScale,HExchangeRate) "
                    + " Values('" + SqlText(oModel.HNumber) + "','" + SqlText(oModel.HName) + "','" + SqlText(oModel.HHelpCode)
                    + "','" + SqlText(oModel.HShortNumber) + "'," + oModel.HParentID.ToString()
                    + "," + oModel.HLevel.ToString() + "," + Convert.ToString(oModel.HEndFlag ? 1 : 0)
                    + "," + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",'" + SqlText(oModel.HRemark) + "',"
                    + oModel.HScale.ToString()+","+oModel.HExchangeRate.ToString() +")"
                    , ref ClsPub.sExeReturnInfo );
                // Shares the insert's transaction, so the parent's HEndflag changes only when the
                // insert succeeds. An unmatched HParentID updates no row.
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID
                    , ref ClsPub.sExeReturnInfo);
                oCn.Commit();
                return true;
            }
            catch (Exception e)
            {
                // Rolls back any part of the write already done before the exception reaches the
                // caller.
                oCn.RollBack();
                throw (e);
            }
        }

        public override bool ModifyByID(long sItemID)
        {
            try
            {
                oCn.BeginTran();
                // Rewrites every column of row sItemID from oModel, including HScale and
                // HExchangeRate as unquoted numbers.
                oCn.RunProc("Update " + MvarItemKey + " set " +
                    " HNumber='" + SqlText(oModel.HNumber) + "',HName='" + SqlText(oModel.HName) + "',HShortNumber='" + SqlText(oModel.HShortNumber)
                    + "',HHelpCode='" + SqlText(oModel.HHelpCode) + "',HLevel=" + oModel.HLevel.ToString()
                    + ",HParentID=" + oModel.HParentID.ToString()
                    + ",HEndflag=" + Convert.ToString(oModel.HEndFlag ? 1 : 0)
                    + ",HStopflag=" + Convert.ToString(oModel.HStopflag ? 1 : 0)
                    + ",HScale="+ oModel.HScale.ToString()
                    + ",HExchangeRate=" + oModel.HExchangeRate.ToString()
                    + ",HRemark= '" + SqlText(oModel.HRemark) + "' "
                    + " Where HItemID=" + sItemID.ToString(), ref ClsPub.sExeReturnInfo);
                // The stored procedure gets the table name and both numbers with a trailing dot,
                // so new 02 and old 01 are sent as 02. and 01.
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
        /// True when an active row (HStopflag=0) with a different HItemID already has number sCode.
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
                // Stores the first match's ID into oModel.HItemID, replacing whatever ID the model
                // held.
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
