/*
 * Writes company-type rows that are linked into a tree through HParentID. AddNew and ModifyByID
 * each run inside a transaction on oCn: they write the row from oModel, then set HEndflag=0 on the
 * parent row, and commit at the end or roll back and rethrow. ModifyByID also needs HOldNumber set
 * beforehand, since it passes the old and new numbers to a stored procedure. HavParentCode looks
 * up another active row by number.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SQLHelper;
using DBUtility;
using Model;

namespace DAL
{
    public class ClsGy_ComType_Ctl : ClsGy_Base_Ctl
    {
        ClsCN oCn = new SQLHelper.ClsCN();
        public ClsGy_ComType_Model oModel = new ClsGy_ComType_Model();
        /// <summary>
        /// Number of the row before editing; ModifyByID reads it, and a null value is sent as just
        /// a dot.
        /// </summary>
        public string HOldNumber;

        public ClsGy_ComType_Ctl()
        {
            MvarItemKey = "Gy_ComType";
            MvarReportTitle = "公司类型设置";
            oModel = new ClsGy_ComType_Model();
        }

        private static string SqlStr(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        public override bool AddNew()
        {
            try
            {
                oCn.BeginTran();
                // Booleans go in as 1 or 0; HParentID and HLevel are written unquoted as numbers.
                oCn.RunProc("Insert into " + MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark)  Values('" + SqlStr(oModel.HNumber) + "','" + SqlStr(oModel.HName) + "','" + SqlStr(oModel.HHelpCode) + "','" + SqlStr(oModel.HShortNumber) + "'," + oModel.HParentID.ToString() + "," + oModel.HLevel.ToString() + "," +  Convert.ToString(oModel.HEndFlag ? 1 : 0)  + "," + Convert.ToString(oModel.HStopflag ? 1 : 0 )+ ",'" + SqlStr(oModel.HRemark) + "')", ref Pub_Class.ClsPub.sExeReturnInfo);
                // If no row's HItemID matches HParentID, this update changes nothing and the
                // insert still commits.
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID, ref Pub_Class.ClsPub.sExeReturnInfo);
                oCn.Commit();
                return true;
            }
            catch (Exception ex)
            {
                oCn.RollBack();
                throw ex;
            }
        }

        public override bool ModifyByID(Int64 sItemID)
        {
            try
            {
                oCn.BeginTran();
                oCn.RunProc("Update " + MvarItemKey + " set  HNumber='" + SqlStr(oModel.HNumber) + "',HName='" + SqlStr(oModel.HName) + "',HShortNumber='" + SqlStr(oModel.HShortNumber) + "',HHelpCode='" + SqlStr(oModel.HHelpCode) + "',HLevel=" + oModel.HLevel.ToString() + ",HParentID=" + oModel.HParentID.ToString() + ",HEndflag=" + Convert.ToString(oModel.HEndFlag ? 1 : 0) + ",HStopflag=" + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",HRemark= '" + SqlStr(oModel.HRemark) + "' Where HItemID=" + sItemID, ref Pub_Class.ClsPub.sExeReturnInfo);
                // A dot is appended to both numbers after the table name: new 01.02 and old 01.01
                // are passed as '01.02.' and '01.01.'.
                oCn.RunProc("exec h_p_Gy_UpdateNumber '" + MvarItemKey + "','" + SqlStr(oModel.HNumber) + ".','" + SqlStr(HOldNumber) + ".'", ref Pub_Class.ClsPub.sExeReturnInfo);
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID, ref Pub_Class.ClsPub.sExeReturnInfo);
                oCn.Commit();
                return true;
            }
            catch (Exception ex)
            {
                oCn.RollBack();
                throw ex;
            }
        }

        /// <summary>
        /// Returns true when an active row other than sItemID has HNumber equal to sCode, and then
        /// overwrites oModel.HItemID with that row's ID; false leaves the model unchanged.
        /// </summary>
        public override bool HavParentCode(string sCode, Int64 sItemID)
        {
            DataSet oDs = new DataSet();
            try
            {
                oDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HNumber='" + SqlStr(sCode) + "' and HItemID<>" + sItemID, MvarItemKey, ref Pub_Class.ClsPub.sExeReturnInfo);
                if (oDs.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                else
                {
                    oModel.HItemID  = Convert.ToInt64 (oDs.Tables[0].Rows[0]["HItemID"]);
                    return true;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
