/*
 * Maintains rows of the Gy_ComScope table as a numbered hierarchy, in which each row carries
 * HParentID, HLevel and HEndFlag. AddNew and ModifyByID each run all their statements in one oCn
 * transaction, and roll back and rethrow on failure. Both set the parent row's HEndflag to 0 after
 * writing a child. ModifyByID also calls h_p_Gy_UpdateNumber with the new and old numbers, so
 * callers must set HOldNumber before calling it. HavParentCode finds another active row by number
 * and stores its ID in oModel.
 */
using System;
using Pub_Class;

namespace DAL
{
    public class ClsGy_ComScope_Ctl : DBUtility.ClsGy_Base_Ctl
    {

        /// <summary>
        /// Number of the row before editing. ModifyByID passes it with a trailing dot; a null here
        /// becomes an empty string, so the procedure would receive just a dot.
        /// </summary>
        public string HOldNumber;
        SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        public Model.ClsGy_ComScope_Model oModel = new Model.ClsGy_ComScope_Model();


        public ClsGy_ComScope_Ctl()
        {
            this.MvarItemKey = "Gy_ComScope";
            this.MvarReportTitle = "公司规模设置";
            this.oModel = new Model.ClsGy_ComScope_Model();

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
                // The row's own HItemID is not in the column list. The booleans HEndFlag and
                // HStopflag are written as 1 or 0, and HParentID and HLevel go in unquoted.
                oCn.RunProc("Insert into " + this.MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark)  Values('" + SqlStr(this.oModel.HNumber) + "','" + SqlStr(this.oModel.HName) + "','" + SqlStr(oModel.HHelpCode) + "','" + SqlStr(this.oModel.HShortNumber) + "'," + this.oModel.HParentID + "," + this.oModel.HLevel + "," + System.Convert.ToString(this.oModel.HEndFlag == true ? 1 : 0) + "," + System.Convert.ToString(this.oModel.HStopflag == true ? 1 : 0) + ",'" + SqlStr(this.oModel.HRemark) + "')", ref ClsPub.sExeReturnInfo);
                // Runs after the insert, inside the same transaction. For example, adding a child
                // under parent 7 sets row 7's HEndflag to 0.
                oCn.RunProc("Update " + this.MvarItemKey + " set HEndflag=0 where HItemID=" + this.oModel.HParentID + "", ref ClsPub.sExeReturnInfo);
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
                oCn.RunProc("Update " + this.MvarItemKey + " set  HNumber='" + SqlStr(this.oModel.HNumber) + "',HName='" + SqlStr(this.oModel.HName) + "',HShortNumber='" + SqlStr(this.oModel.HShortNumber) + "',HHelpCode='" + SqlStr(this.oModel.HHelpCode) + "',HLevel=" + this.oModel.HLevel + ",HParentID=" + this.oModel.HParentID + ",HEndflag=" + System.Convert.ToString(this.oModel.HEndFlag == true ? 1 : 0) + ",HStopflag=" + System.Convert.ToString(this.oModel.HStopflag == true ? 1 : 0) + ",HRemark= '" + SqlStr(this.oModel.HRemark) + "' Where HItemID=" + sItemID + "", ref ClsPub.sExeReturnInfo);
                //更改下级编号 存储过程 h_p_Gy_UpdateNumber
                oCn.RunProc("exec h_p_Gy_UpdateNumber '" + this.MvarItemKey + "','" + SqlStr(this.oModel.HNumber) + ".','" + SqlStr(HOldNumber) + ".'", ref ClsPub.sExeReturnInfo);
                // The procedure call above gets each number with a trailing dot; for example,
                // renaming 01 to 02 passes 02. and 01. The new parent is then marked as no longer
                // an end node.
                oCn.RunProc("Update " + this.MvarItemKey + " set HEndflag=0 where HItemID=" + this.oModel.HParentID + "", ref ClsPub.sExeReturnInfo);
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
        /// 根据编号查其他对象的ID
        /// </summary>
        /// <param name="sCode"></param>
        /// <param name="sItemID"></param>
        /// <returns></returns>
        public override bool HavParentCode(string sCode, Int64 sItemID)
        {

            System.Data.DataSet DS = new System.Data.DataSet();
            try
            {
                //通过HNumber查此对象的所有属性
                DS = oCn.RunProcReturn("Select * from " + this.MvarItemKey + " Where HStopflag=0 and HNumber='" + SqlStr(sCode) + "' and HItemID<>" + sItemID + "", this.MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (DS.Tables[0].Rows.Count == 0)
                    return false;

                // On a match, the found row's ID overwrites oModel.HItemID, so any ID the model
                // held before is lost.
                this.oModel.HItemID = System.Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
