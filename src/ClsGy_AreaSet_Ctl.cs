/*
 * Saves area records from the fields of oModel into the table named by MvarItemKey, and checks
 * whether an active record already uses a given number. AddNew and ModifyByID each run their
 * statements in one transaction on oCn. They commit at the end, or roll back and rethrow on any
 * exception. Both also set HEndflag=0 on the row whose HItemID equals the model's HParentID, so
 * the parent is marked as no longer an end node. Callers must fill oModel before calling, and must
 * also set HOldNumber before ModifyByID.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Pub_Class;

namespace DAL
{
    public class ClsGy_AreaSet_Ctl : DBUtility.ClsGy_Base_Ctl
    {
        #region 私有变量
        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();

        public Model.ClsGy_AreaSet_Model oModel = new Model.ClsGy_AreaSet_Model();
        /// <summary>
        /// Number the record had before editing; ModifyByID passes it to h_p_Gy_UpdateNumber. If it
        /// is left null, SqlStr turns it into an empty string and only "." is sent.
        /// </summary>
        public string HOldNumber;
        #endregion

        #region 类的事件
        public ClsGy_AreaSet_Ctl()
        {
            MvarItemKey = "Gy_AreaSet";
            MvarReportTitle = "地区设置";
            oModel = new Model.ClsGy_AreaSet_Model();
        }
        #endregion

        private static string SqlStr(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        #region 实现抽象类成员
        public override bool AddNew()
        {
            try
            {
                oCn.BeginTran();
                // HItemID is not in the column list. Booleans are written as 1 or 0, and HParentID
                // and HLevel as unquoted numbers.
                oCn.RunProc("Insert into " + this.MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark,HEnglishName)  Values('" +
                            SqlStr(oModel.HNumber) + "','" + SqlStr(oModel.HName) + "','" + SqlStr(oModel.HHelpCode) + "','" + SqlStr(oModel.HShortNumber) + "'," +
                            oModel.HParentID.ToString() + "," + oModel.HLevel.ToString()
                    + "," + Convert.ToString(oModel.HEndFlag ? 1 : 0) + ","
                        + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",'" +
                            SqlStr(oModel.HRemark) + "','" + SqlStr(this.oModel.HEnglishName) + "')", ref ClsPub.sExeReturnInfo);

                // Runs inside the same transaction as the insert, so a failure here also undoes
                // the new row.
                oCn.RunProc("Update " + this.MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID, ref ClsPub.sExeReturnInfo);
                oCn.Commit();
                return true;
            }
            catch (Exception err)
            {
                oCn.RollBack();
                throw (err);
            }
        }

        public override bool ModifyByID(long sItemID)
        {
            try
            {
                oCn.BeginTran();
                oCn.RunProc("Update " + MvarItemKey + " set  HNumber='" + SqlStr(oModel.HNumber)
                            + "',HName='" + SqlStr(oModel.HName) + "',HShortNumber='" + SqlStr(oModel.HShortNumber) + "',HHelpCode='" + SqlStr(oModel.HHelpCode)
                            + "',HLevel=" + oModel.HLevel.ToString() + ",HParentID=" + oModel.HParentID.ToString()
                            + ",HEndflag=" + Convert.ToString(oModel.HEndFlag ? 1 : 0)
                            + ",HStopflag=" + Convert.ToString(oModel.HStopflag ? 1 : 0)
                            + ",HEnglishName='" + SqlStr(oModel.HEnglishName) + "',HRemark= '" + SqlStr(oModel.HRemark) + "' Where HItemID=" + sItemID, ref ClsPub.sExeReturnInfo);
                // Both numbers get a trailing period: new number 0102 and old number 0101 are sent
                // as '0102.' and '0101.'.
                oCn.RunProc("exec h_p_Gy_UpdateNumber '" + MvarItemKey + "','" + SqlStr(oModel.HNumber) +
                       ".','" + SqlStr(HOldNumber) + ".'", ref ClsPub.sExeReturnInfo);
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID, ref ClsPub.sExeReturnInfo);
                oCn.Commit();
                return true;
            }
            catch (Exception err)
            {
                oCn.RollBack();
                throw (err);
            }
        }

        public override bool HavParentCode(string sCode, long sItemID)
        {
            try
            {
                // Excludes rows with HStopflag=1 and the record sItemID itself, so a record never
                // conflicts with its own number.
                DataSet DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HNumber='" + SqlStr(sCode) + "' and HItemID<>" + sItemID, MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (DS.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                else
                {
                    // Side effect: after a true result, oModel.HItemID holds the ID of the row
                    // that matched, not the value the caller had set.
                    oModel.HItemID = Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
                    return true;
                }
            }
            catch (Exception err)
            {
                throw (err);
            }
        }
        #endregion

    }
}
