/*
 * Saves port records from the oModel field into the Gy_Port table and checks for duplicate codes.
 * AddNew and ModifyByID each run their statements in one transaction on oCn, rolling back and
 * rethrowing if any step fails. After writing, both clear HEndflag on the row whose ID is
 * oModel.HParentID. Besides the common tree fields, each port carries an English name and a CIQ
 * number. Callers fill oModel first, and for ModifyByID they also set HOldNumber.
 */
using System;
using System.Data;
using DBUtility;
using Model;
using SQLHelper;
using Pub_Class;

namespace DAL
{
    public class ClsGy_Port_Ctl : ClsGy_Base_Ctl 
    {        
        /// <summary>
        /// Code the port had before editing; ModifyByID passes it to h_p_Gy_UpdateNumber with the
        /// new code, so it must be set beforehand.
        /// </summary>
        public String HOldNumber;
        public Model.ClsGy_Port_Model oModel = new Model.ClsGy_Port_Model();
        private ClsCN oCn = new ClsCN();

        public ClsGy_Port_Ctl()
        {
            MvarItemKey = "Gy_Port";
            MvarReportTitle = "港口设置";
            oModel = new ClsGy_Port_Model();
        }

        /// <summary>
        /// Doubles single quotes so values fit in '...' SQL literals, e.g. Xi'an becomes Xi''an;
        /// null yields an empty string.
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
                // Strings are quoted via SqlStr, the numeric parent ID and level are not, and the
                // two booleans become 1 or 0; HEngName and HCIQNo come last.
                oCn.RunProc("Insert into " + MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark,HEngName,HCIQNo) " +
                                  " Values('" + SqlStr(oModel.HNumber) + "','" + SqlStr(oModel.HName) + "','" + SqlStr(oModel.HHelpCode) + "','" + SqlStr(oModel.HShortNumber) + "'," + oModel.HParentID + "," + oModel.HLevel + "," + Convert.ToString(oModel.HEndFlag ? 1 : 0)
                                                    + ","
                                                    + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",'" + SqlStr(oModel.HRemark) + "','"
                                                    + SqlStr(oModel.HEngName) + "','" + SqlStr(oModel.HCIQNo) + "')", ref ClsPub.sExeReturnInfo);
                                                    
                // Marks the parent as no longer an end node now that it has a child; done inside
                // the transaction so it rolls back with the insert.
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
                                + ",HStopflag=" + Convert.ToString(oModel.HStopflag ? 1 : 0)+ ",HEngName='" + SqlStr(oModel.HEngName) + "',HCIQNo='" + SqlStr(oModel.HCIQNo)
                            + "',HRemark= '"+ SqlStr(oModel.HRemark) + "' Where HItemID=" + sItemID, ref ClsPub.sExeReturnInfo);
                // Both codes get a trailing dot, e.g. "PT01" and "PT00" are sent as 'PT01.' and
                // 'PT00.'.
                oCn.RunProc("exec h_p_Gy_UpdateNumber '" + MvarItemKey + "','" + SqlStr(oModel.HNumber) + ".','" + SqlStr(HOldNumber) + ".'", ref ClsPub.sExeReturnInfo);
                // Clears the end flag of the parent set above, which may be a new parent if
                // HParentID changed.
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
                // Excludes stopped rows and the record's own ID, so only a different active port
                // with the same code counts.
                Ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HNumber='" + SqlStr(sCode) + "' and HItemID<>" + sItemID, MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count == 0)
                {
                    res = false;
                }
                else
                {
                    // Stores the clashing row's ID in oModel.HItemID, overwriting the value there.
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
