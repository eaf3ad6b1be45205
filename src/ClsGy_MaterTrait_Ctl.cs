/*
 * Saves material-trait records from the oModel field into the Gy_MaterTrait table and checks for
 * duplicate codes. AddNew and ModifyByID each run their statements in one transaction on oCn,
 * rolling back and rethrowing on any failure. Both finish by clearing HEndflag on the row named by
 * oModel.HParentID. Callers fill oModel first, and for ModifyByID they also set HOldNumber.
 */
using System;
using System.Data;
using DBUtility;
using Model;
using SQLHelper;
using Pub_Class;

namespace DAL
{
    public class ClsGy_MaterTrait_Ctl : ClsGy_Base_Ctl 
    {        
        /// <summary>
        /// Code the record had before editing; ModifyByID sends it to h_p_Gy_UpdateNumber beside
        /// the new code, so it must be set before that call.
        /// </summary>
        public String HOldNumber;
        public Model.ClsGy_MaterTrait_Model oModel = new Model.ClsGy_MaterTrait_Model();
        private ClsCN oCn = new ClsCN();

        public ClsGy_MaterTrait_Ctl()
        {
            MvarItemKey = "Gy_MaterTrait";
            MvarReportTitle = "物料特性设置";
            oModel = new ClsGy_MaterTrait_Model();
        }

        /// <summary>
        /// Doubles every single quote so text can sit inside the '...' literals built below, e.g.
        /// O'Neil becomes O''Neil; null becomes an empty string.
        /// </summary>
        private static string SqlStr(string s)
        {
            return s == null ? "" : s.Replace("'", "''");
        }

        public override bool AddNew()
        {
            bool res;
            try
            {
                oCn.BeginTran();              
                // Text fields go through SqlStr and are quoted, IDs and levels go in unquoted, and
                // the two flags are written as 1 or 0.
                oCn.RunProc("Insert into " + MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark) " +
                                  " Values('" + SqlStr(oModel.HNumber) + "','" + SqlStr(oModel.HName) + "','" + SqlStr(oModel.HHelpCode) + "','" + SqlStr(oModel.HShortNumber) + "'," + oModel.HParentID + "," + oModel.HLevel + "," + Convert.ToString(oModel.HEndFlag ? 1 : 0)
                                                    + ","
                                                    + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",'" + SqlStr(oModel.HRemark) + "')", ref ClsPub.sExeReturnInfo);
                                                    
                // Runs in the same transaction as the insert: the parent now has a child, so its
                // end flag is cleared; if HParentID matches no row, nothing changes.
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID, ref ClsPub.sExeReturnInfo);
                oCn.Commit();
                res = true;
            }
            catch (Exception ex)
            {
                oCn.RollBack();
                throw ex;
            }
            return res;
        }

        public override bool ModifyByID(long sItemID)
        {
            bool res;
            try
            {
                oCn.BeginTran();
                oCn.RunProc("Update " + MvarItemKey + " set  HNumber='" + SqlStr(oModel.HNumber) + "',HName='" + SqlStr(oModel.HName) +
                            "',HShortNumber='" + SqlStr(oModel.HShortNumber) + "',HHelpCode='" + SqlStr(oModel.HHelpCode) + "',HLevel=" + oModel.HLevel + ",HParentID=" + oModel.HParentID + ",HEndflag=" + Convert.ToString(oModel.HEndFlag ? 1 : 0)                                                                                             
                                + ",HStopflag=" + Convert.ToString(oModel.HStopflag ? 1 : 0)+ ",HRemark= '"+ SqlStr(oModel.HRemark) + "' Where HItemID=" + sItemID, ref ClsPub.sExeReturnInfo);
                // A trailing dot is added to both codes, e.g. new "0102" and old "0101" are passed
                // as '0102.' and '0101.'.
                oCn.RunProc("exec h_p_Gy_UpdateNumber '" + MvarItemKey + "','" + SqlStr(oModel.HNumber) + ".','" + SqlStr(HOldNumber) + ".'", ref ClsPub.sExeReturnInfo);
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID, ref ClsPub.sExeReturnInfo);
                oCn.Commit();
                res = true;
            }
            catch (Exception ex)
            {
                oCn.RollBack();
                throw ex;
            }
            return res;
        }

        public override bool HavParentCode(string sCode, Int64 sItemID)
        {
            DataSet Ds;
            bool res;
            try
            {
                // Counts only rows that are not stopped and are not the record itself, so a record
                // saved under its own code does not clash.
                Ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HNumber='" + SqlStr(sCode) + "' and HItemID<>" + sItemID, MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count == 0)
                {
                    res = false;
                }
                else
                {
                    // Side effect: the first clashing row's ID overwrites oModel.HItemID.
                    oModel.HItemID = Convert.ToInt64(Ds.Tables[0].Rows[0]["HItemID"]);
                    res = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return res;
        }
    }
}
