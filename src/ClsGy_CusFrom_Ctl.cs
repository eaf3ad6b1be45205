/*
 * Writes and looks up rows of the Gy_CusFrom table, whose rows form a tree through HParentID,
 * HLevel and HEndFlag. Callers fill the public oModel, and HOldNumber before an edit, then call
 * AddNew or ModifyByID. Each builds SQL text from the model, runs it on the private oCn inside one
 * transaction, and then clears the parent's HEndflag so the parent is no longer marked as an end
 * node. HavParentCode checks whether another active row already uses a number and, on a hit,
 * writes that row's ID back into oModel.
 */
using System;

using System.Data;
using DBUtility;
using Model;
using Pub_Class ;
using SQLHelper;
namespace DAL
{
    public class ClsGy_CusFrom_Ctl:ClsGy_Base_Ctl
    {
        private ClsCN oCn = new ClsCN();
        public ClsGy_CusFrom_Model oModel = new  ClsGy_CusFrom_Model();
        /// <summary>
        /// The number the row had before the edit. ModifyByID sends it to h_p_Gy_UpdateNumber, so
        /// set it before that call or an empty old number is passed.
        /// </summary>
        public string HOldNumber ;
        public ClsGy_CusFrom_Ctl()
        {
            // Serves as the table name in every statement this class builds.
            MvarItemKey = "Gy_CusFrom";
             MvarReportTitle ="客户来源";
            oModel = new ClsGy_CusFrom_Model();
        }

        public override bool AddNew()
        {
            try
            {
                oCn.BeginTran(); ; 
                // Each text field is turned from null into empty and has its single quotes doubled
                // so it stays inside its SQL literal; for example, a'b is written as 'a''b'. The
                // two flags go in as 1 or 0.
                oCn.RunProc("Insert into " + MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark) "
                                                     +" Values('"
                                                     +(oModel.HNumber ?? "").Replace("'", "''")+"','"
                                                     +(oModel.HName ?? "").Replace("'", "''")+"','"
                                                     +(oModel.HHelpCode ?? "").Replace("'", "''")+"','"
                                                     +(oModel.HShortNumber ?? "").Replace("'", "''")+"',"
                                                     +oModel.HParentID.ToString()+","
                                                     +oModel.HLevel.ToString()+","
                                                     + Convert.ToString(oModel.HEndFlag ? 1 : 0) + ","
                                                     + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",'"
                                                     +(oModel.HRemark ?? "").Replace("'", "''")+"')" ,ref ClsPub.sExeReturnInfo );
                // Marks the parent as no longer an end node. If HParentID matches no row, nothing
                // changes.
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID , ref ClsPub.sExeReturnInfo);
                oCn.Commit();
                return true;
            }
            catch (Exception e)
            {
                // Undoes both statements and rethrows, so a failure reaches the caller as an
                // exception rather than a false result.
                oCn.RollBack();
                throw e;
            }
        }
        public override bool ModifyByID(long sItemID)
        {
            try
            {
                oCn.BeginTran();
                oCn.RunProc("Update " + MvarItemKey + " set  HNumber='"
                                                      + (oModel.HNumber ?? "").Replace("'", "''") + "',HName='"
                                                      + (oModel.HName ?? "").Replace("'", "''") + "',HShortNumber='"
                                                      + (oModel.HShortNumber ?? "").Replace("'", "''") + "',HHelpCode='"
                                                      + (oModel.HHelpCode ?? "").Replace("'", "''") + "',HLevel="
                                                      + oModel.HLevel.ToString() + ",HParentID="
                                                      + oModel.HParentID.ToString() + ",HEndflag="
                                                      + Convert.ToString(oModel.HEndFlag ? 1 : 0) + ",HStopflag="
                                                      + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",HRemark= '"
                                                      + (oModel.HRemark ?? "").Replace("'", "''")  + "' Where HItemID=" + sItemID, ref ClsPub.sExeReturnInfo );
                
                
                // Both numbers get a trailing dot; for example, new 0102 and old 0101 are passed
                // as '0102.' and '0101.'. It runs after the row update, inside the same
                // transaction.
                oCn.RunProc("exec h_p_Gy_UpdateNumber '" + MvarItemKey + "','" + (oModel.HNumber ?? "").Replace("'", "''") + ".','" + (HOldNumber ?? "").Replace("'", "''") + ".'" , ref ClsPub.sExeReturnInfo);
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID  , ref ClsPub.sExeReturnInfo);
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
            DataSet oDs;
            try
            {
                // Looks for a different active row (HStopflag=0) that already has sCode. Passing
                // the row's own ID as sItemID keeps it out of the match.
                oDs = oCn.RunProcReturn("Select * from "+MvarItemKey +" Where HStopflag=0 and HNumber='"+(sCode ?? "").Replace("'", "''")+"' and HItemID<>"+sItemID ,MvarItemKey,ref ClsPub .sExeReturnInfo );
                if (oDs.Tables[0].Rows.Count ==0)
                    return false ;
                // On a hit, the found row's ID overwrites oModel.HItemID, so read the model's own
                // ID before calling this.
                oModel.HItemID = Convert.ToInt64(oDs.Tables[0].Rows[0]["HItemID"]);
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
