/*
 * Writes stock-place records into the Gy_StockPlace table from the fields of oModel, which the
 * caller fills before calling AddNew or ModifyByID. Each write runs its statements between
 * oCn.BeginTran and oCn.Commit, and on any exception it rolls back and rethrows. Each write ends
 * by setting HEndflag=0 on the row named by oModel.HParentID. ModifyByID also needs HOldNumber set
 * to the record's previous number, because it sends that value with the new number to the
 * h_p_Gy_UpdateNumber procedure. HavParentCode checks whether another active row has a given
 * number.
 */
using DBUtility;
using Model;
using Pub_Class;
using SQLHelper;
using System;
using System.Data;
namespace DAL
{
    /// <summary>
    /// 处理主表数据放方
    /// </summary>
    public class ClsGy_StockPlace_Ctl : ClsGy_Base_Ctl
    {

        ClsCN oCn = new ClsCN();
        /// <summary>
        /// The previous HNumber of the record being edited, read by ModifyByID; if left null,
        /// SqlStr turns it into an empty string, so only the dot is sent.
        /// </summary>
        public string HOldNumber;
        public ClsGy_StockPlace_Model oModel = new ClsGy_StockPlace_Model();

        public ClsGy_StockPlace_Ctl()
        {
            // Table name that every statement in this class concatenates into its SQL.
            this.MvarItemKey = "Gy_StockPlace";
            this.MvarReportTitle = "仓位设置";
            this.oModel = new ClsGy_StockPlace_Model();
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

                // Text values go through SqlStr, booleans become 1 or 0, HStandard goes through
                // ClsPub.BoolToString, and IDs, level and group are concatenated unquoted.
                oCn.RunProc("Insert into " + this.MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark,HSPGroupID,HStandard) " +
                           " Values('" + SqlStr(this.oModel.HNumber) + "','" + SqlStr(this.oModel.HName) + "','" + SqlStr(this.oModel.HHelpCode) + "','" +
                           SqlStr(this.oModel.HShortNumber) + "'," + this.oModel.HParentID + "," + this.oModel.HLevel + "," + Convert.ToString(this.oModel.HEndFlag ? 1 : 0) + "," +
                           Convert.ToString(this.oModel.HStopflag ? 1 : 0) + ",'" + SqlStr(this.oModel.HRemark) + "'," + this.oModel.HSPGroupID +
                           "," + ClsPub.BoolToString(this.oModel.HStandard) + ")", ref ClsPub.sExeReturnInfo);

                // Clears HEndflag on the row whose HItemID equals the new record's HParentID; if
                // no row has that ID, the update changes nothing.
                oCn.RunProc("Update " + this.MvarItemKey + " set HEndflag=0 where HItemID=" + this.oModel.HParentID, ref ClsPub.sExeReturnInfo);

                oCn.Commit();

                return true;
            }
            catch (System.Exception ex)
            {
                // Undoes both the insert and the parent update before the exception propagates.
                oCn.RollBack();
                throw ex;
            }
        }
        public override bool ModifyByID(long sItemID)
        {
            try
            {
                oCn.BeginTran();

                oCn.RunProc("Update " + this.MvarItemKey + " set  HNumber='" + SqlStr(this.oModel.HNumber) + "',HName='" + SqlStr(this.oModel.HName) + "'," +
                            " HShortNumber='" + SqlStr(this.oModel.HShortNumber) + "',HHelpCode='" + SqlStr(this.oModel.HHelpCode) + "',HLevel=" + this.oModel.HLevel + ",HParentID=" + this.oModel.HParentID + "," +
                            " HSPGroupID=" + this.oModel.HSPGroupID + ",HStandard=" + ClsPub.BoolToString(this.oModel.HStandard) + "," +
                            " HEndflag=" + System.Convert.ToString(this.oModel.HEndFlag ? 1 : 0) + ",HStopflag=" + System.Convert.ToString(this.oModel.HStopflag ? 1 : 0) + "," +
                            " HRemark= '" + SqlStr(this.oModel.HRemark) + "' Where HItemID=" + sItemID, ref ClsPub.sExeReturnInfo);

                // Both numbers get a trailing dot, so new 01.02 and old 01.03 are sent as '01.02.'
                // and '01.03.'. The call runs after the row update, inside the same transaction.
                oCn.RunProc("exec h_p_Gy_UpdateNumber '" + this.MvarItemKey + "','" + SqlStr(this.oModel.HNumber) + ".','" + SqlStr(this.HOldNumber) + ".'", ref ClsPub.sExeReturnInfo);

                oCn.RunProc("Update " + this.MvarItemKey + " set HEndflag=0 where HItemID=" + this.oModel.HParentID, ref ClsPub.sExeReturnInfo);

                oCn.Commit();

                return true;
            }
            catch (System.Exception ex)
            {
                oCn.RollBack();
                throw ex;
            }

        }
        /// <summary>
        /// Searches for an active row (HStopflag=0) whose HNumber equals sCode, excluding row
        /// sItemID. On a match it overwrites oModel.HItemID with that row's ID and returns true;
        /// with no match it returns false and leaves oModel unchanged.
        /// </summary>
        public override bool HavParentCode(string sCode, long sItemID)
        {
            try
            {
                DataSet Ds;

                string sSql = "Select * from " + this.MvarItemKey + " Where HStopflag=0 and HNumber='" + SqlStr(sCode) + "' and HItemID<>" + sItemID;

                Ds = oCn.RunProcReturn(sSql, this.MvarItemKey, ref ClsPub.sExeReturnInfo);

                if (Ds.Tables[0].Rows.Count == 0) { return false; }

                this.oModel.HItemID = Convert.ToInt64(Ds.Tables[0].Rows[0]["HItemID"]);

                return true;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
    }
}
