/*
 * Writes and looks up rows of the Gy_InfoFrom table, whose rows are linked into a tree by
 * HParentID, HLevel and HEndFlag. The caller fills the public oModel, plus HOldNumber when
 * editing, and calls AddNew or ModifyByID. Each runs its statements on the private oCn within one
 * transaction and afterwards sets the parent's HEndflag to 0. HavParentCode reports whether some
 * other active row holds a given number and stores that row's ID in oModel when it does.
 */
using System;

using System.Data;
using DBUtility;
using Model;
using Pub_Class ;
using SQLHelper;
namespace DAL
{
    public class ClsGy_InfoFrom_Ctl:ClsGy_Base_Ctl
    {
        private ClsCN oCn = new ClsCN();
        public ClsGy_InfoFrom_Model oModel = new  ClsGy_InfoFrom_Model();
        /// <summary>
        /// The row's number before editing. ModifyByID passes it to h_p_Gy_UpdateNumber, so the
        /// caller must assign it first; otherwise an empty old number is sent.
        /// </summary>
        public string HOldNumber ;
        public ClsGy_InfoFrom_Ctl()
        {
            // Used as the table name in every statement below.
            MvarItemKey = "Gy_InfoFrom";
             MvarReportTitle ="情报来源设置";
            oModel = new ClsGy_InfoFrom_Model();
        }

        public override bool AddNew()
        {
            try
            {
                oCn.BeginTran(); ; 
                // Text values become empty when null and have single quotes doubled to stay inside
                // their literals; for example, x'y is written as 'x''y'. The flags are written as
                // 1 or 0.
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
                // Clears the parent's end-node flag. When HParentID matches no row, the update
                // changes nothing.
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID , ref ClsPub.sExeReturnInfo);
                oCn.Commit();
                return true;
            }
            catch (Exception e)
            {
                // Rolls back both statements and rethrows, so the caller gets an exception, not
                // false.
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
                
                
                // A trailing dot is added to both numbers; for example, new 0202 and old 0201
                // become '0202.' and '0201.'. It runs after the row update in the same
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
                // Searches for another active row (HStopflag=0) holding sCode. The row given by
                // sItemID is excluded, so a row never matches itself.
                oDs = oCn.RunProcReturn("Select * from "+MvarItemKey +" Where HStopflag=0 and HNumber='"+(sCode ?? "").Replace("'", "''")+"' and HItemID<>"+sItemID ,MvarItemKey,ref ClsPub .sExeReturnInfo );
                if (oDs.Tables[0].Rows.Count ==0)
                    return false ;
                // A match overwrites oModel.HItemID with the found row's ID, so capture the
                // model's own ID beforehand.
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
