/*
 * Writes rows of the Gy_CampaignType table, whose records form a tree through HParentID and
 * HLevel, from the public oModel, and finds an active record by its number. Callers fill oModel,
 * and HOldNumber before an edit, then call AddNew or ModifyByID. Each of these runs its statements
 * in one transaction on the shared oCn, and on any failure rolls back and rethrows. After every
 * insert or update the parent row gets HEndflag set to 0.
 */
using System;
using System.Data;
using DBUtility;
using Model;
using Pub_Class;
using SQLHelper;

namespace DAL
{
    public class ClsGy_CampaignType_Ctl : ClsGy_Base_Ctl
    {
        /// <summary>
        /// The one connection object used by every method here; the transaction that AddNew or
        /// ModifyByID opens lives on it.
        /// </summary>
        SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        public ClsGy_CampaignType_Model oModel = new ClsGy_CampaignType_Model();
        /// <summary>
        /// The number the record had before editing. ModifyByID passes it to h_p_Gy_UpdateNumber,
        /// so set it before calling ModifyByID.
        /// </summary>
        public string HOldNumber;

        public ClsGy_CampaignType_Ctl()
        {
            MvarItemKey = "Gy_CampaignType";
            MvarReportTitle = "活动类型";
            oModel = new Model.ClsGy_CampaignType_Model();
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a '...' SQL literal: a'b becomes
        /// a''b. Null stays null, and concatenating null adds no text, so a null field is written
        /// as ''.
        /// </summary>
        private static string SqlText(string sValue)
        {
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        #region 新增信息
        public override bool AddNew()
        {
            bool Bln;
            try
            {
                oCn.BeginTran();

                // Text fields are quoted and escaped, numbers go in unquoted, and the two boolean
                // flags are written as 1 or 0.
                oCn.RunProc("Insert into " + MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark)  Values('" + SqlText(oModel.HNumber) + "','" + SqlText(oModel.HName) + "','" + SqlText(oModel.HHelpCode) + "','" + SqlText(oModel.HShortNumber) + "'," + oModel.HParentID.ToString() + "," + oModel.HLevel.ToString() + "," + Convert.ToString(oModel.HEndFlag == true ? 1 : 0) + "," + Convert.ToString(oModel.HStopflag == true ? 1 : 0) + ",'" + SqlText(oModel.HRemark) + "')", ref ClsPub.sExeReturnInfo);
                // Matches only the row whose HItemID equals the new record's HParentID. A
                // top-level record with parent 0 changes nothing unless a row with id 0 exists.
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID + "", ref ClsPub.sExeReturnInfo);
                oCn.Commit();
                Bln = true;
            }
            catch (Exception e)
            {
                // Undoes the insert and the parent update together, so neither is left applied
                // alone.
                oCn.RollBack();
                throw e;
            }
            return Bln;
        }
        #endregion
        #region 修改信息
        public override bool ModifyByID(long sItemID)
        {
            bool Bln;
            try
            {
                oCn.BeginTran();

                oCn.RunProc("Update " + MvarItemKey + " set  HNumber='" + SqlText(oModel.HNumber) + "',HName='" + SqlText(oModel.HName) + "',HShortNumber='" + SqlText(oModel.HShortNumber) + "',HHelpCode='" + SqlText(oModel.HHelpCode) + "',HLevel=" + oModel.HLevel.ToString() + ",HParentID=" + oModel.HParentID.ToString() + ",HEndflag=" + Convert.ToString(oModel.HEndFlag == true ? 1 : 0) + ",HStopflag=" + Convert.ToString(oModel.HStopflag == true ? 1 : 0) + ",HRemark= '" + SqlText(oModel.HRemark) + "' Where HItemID=" + sItemID + "", ref ClsPub.sExeReturnInfo);
                // Passes the table name, the new number and the old number, with a '.' appended to
                // each number. For example, new "01" and old "02" are sent as '01.' and '02.'.
                oCn.RunProc("exec h_p_Gy_UpdateNumber '" + MvarItemKey + "','" + SqlText(oModel.HNumber) + ".','" + SqlText(HOldNumber) + ".'", ref ClsPub.sExeReturnInfo);
                // Only the current HParentID row is updated. If the parent changed, the former
                // parent's HEndflag is not touched here.
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID + "", ref ClsPub.sExeReturnInfo);
                oCn.Commit();
                Bln = true;
            }
            catch (Exception e)
            {
                oCn.RollBack();
                throw e;
            }
            return Bln;
        }
        #endregion
        #region 判断上级代码是否存在
        /// <summary>
        /// Looks for a row with HStopflag=0 and number sCode whose id is not sItemID. With no match
        /// it returns false. With a match it copies the first row's HItemID into oModel.HItemID and
        /// returns true. Query errors are rethrown.
        /// </summary>
        public override bool HavParentCode(string sCode, long sItemID)
        {
            DataSet ds;
            bool Bln;
            try
            {
                ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HNumber='" + SqlText(sCode) + "' and HItemID<>" + sItemID + "", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (ds.Tables[0].Rows.Count == 0)
                {
                    Bln = false;
                    return Bln;
                }
                oModel.HItemID = Convert.ToInt64(ds.Tables[0].Rows[0]["HItemID"]);
                Bln = true;
            }
            catch (Exception Error)
            {
                throw Error;
            }
            return Bln;
        }
        #endregion
    }
}
