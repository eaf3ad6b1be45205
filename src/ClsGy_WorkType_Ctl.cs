/*
 * Saves work-type records to the Gy_WorkType table from the values the caller has put in oModel,
 * including the HPayMoney amount. AddNew and ModifyByID each wrap their statements in a
 * transaction on oCn, commit at the end, and roll back and rethrow on failure. Both then set
 * HEndflag=0 on the row whose ID is oModel.HParentID. ModifyByID passes the new number and
 * HOldNumber to h_p_Gy_UpdateNumber, so HOldNumber must hold the record's number from before the
 * edit. HavParentCode looks for another active row with a given number.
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
    public class ClsGy_WorkType_Ctl : ClsGy_Base_Ctl
    {

        ClsCN oCn = new ClsCN();
        /// <summary>
        /// Number the record had before editing; only ModifyByID reads it, and null is sent as an
        /// empty string followed by the dot.
        /// </summary>
        public string HOldNumber;
        public ClsGy_WorkType_Model oModel = new ClsGy_WorkType_Model();

        public ClsGy_WorkType_Ctl()
        {
            this.MvarItemKey = "Gy_WorkType";
            this.MvarReportTitle = "工种设置";
            // Replaces the model created by the field initializer, so each new control starts with
            // an empty work-type model.
            this.oModel = new ClsGy_WorkType_Model();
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

                // HPayMoney is written unquoted via Convert.ToString, text fields pass through
                // SqlStr, and the two flags are written as 1 or 0.
                oCn.RunProc("Insert into " + this.MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark,HPayMoney) " +
                           " Values('" + SqlStr(this.oModel.HNumber) + "','" + SqlStr(this.oModel.HName) + "','" + SqlStr(this.oModel.HHelpCode) + "','" +
                           SqlStr(this.oModel.HShortNumber) + "'," + this.oModel.HParentID + "," + this.oModel.HLevel + "," + Convert.ToString(this.oModel.HEndFlag ? 1 : 0) + "," +
                           Convert.ToString(this.oModel.HStopflag ? 1 : 0) + ",'" + SqlStr(this.oModel.HRemark) + "'," +Convert.ToString(this.oModel.HPayMoney)+")", ref ClsPub.sExeReturnInfo);

                // Marks the parent row (HItemID = HParentID) with HEndflag=0; a parent ID matching
                // no row leaves the table unchanged.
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
        public override bool ModifyByID(long sItemID)
        {
            try
            {
                oCn.BeginTran();

                // Overwrites every editable column of row sItemID, including HPayMoney; HItemID
                // itself is not changed.
                oCn.RunProc("Update " + this.MvarItemKey + " set  HNumber='" + SqlStr(this.oModel.HNumber) + "',HName='" + SqlStr(this.oModel.HName) + "'," +
                            " HShortNumber='" + SqlStr(this.oModel.HShortNumber) + "',HHelpCode='" + SqlStr(this.oModel.HHelpCode) + "',HLevel=" + this.oModel.HLevel + ",HParentID=" + this.oModel.HParentID + "," +
                            " HEndflag=" + System.Convert.ToString(this.oModel.HEndFlag ? 1 : 0) + ",HStopflag=" + System.Convert.ToString(this.oModel.HStopflag ? 1 : 0) + "," +
                            " HPayMoney=" + Convert.ToString(this.oModel.HPayMoney) + ",HRemark= '" + SqlStr(this.oModel.HRemark) + "' Where HItemID=" + sItemID, ref ClsPub.sExeReturnInfo);

                // Sends the table name plus new and old numbers, each followed by a dot: new 03
                // and old 04 go out as '03.' and '04.'.
                oCn.RunProc("exec h_p_Gy_UpdateNumber '" + this.MvarItemKey + "','" + SqlStr(this.oModel.HNumber) + ".','" + SqlStr(this.HOldNumber) + ".'", ref ClsPub.sExeReturnInfo);

                oCn.RunProc("Update " + this.MvarItemKey + " set HEndflag=0 where HItemID=" + this.oModel.HParentID, ref ClsPub.sExeReturnInfo);

                oCn.Commit();

                return true;
            }
            catch (System.Exception ex)
            {
                // Rolls back the row update, the procedure call and the parent update together,
                // then rethrows.
                oCn.RollBack();
                throw ex;
            }

        }
        /// <summary>
        /// Finds an active row with HNumber equal to sCode other than row sItemID. On a hit it
        /// stores that row's ID in oModel.HItemID and returns true; otherwise it returns false and
        /// oModel is left as it was.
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
