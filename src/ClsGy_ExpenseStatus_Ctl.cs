/*
 * Saves expense status records from oModel into the table named by MvarItemKey, and checks whether
 * a number is already taken by another active record. AddNew and ModifyByID wrap their statements
 * in one transaction on oCn. Any exception rolls back every step and is rethrown. After writing,
 * both clear HEndflag on the parent row given by HParentID. ModifyByID also relies on HOldNumber
 * being set beforehand.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Pub_Class;

namespace DAL
{
    public class ClsGy_ExpenseStatus_Ctl : DBUtility.ClsGy_Base_Ctl
    {
        #region 私有变量
        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        public Model.ClsGy_ExpenseStatus_Model oModel = new Model.ClsGy_ExpenseStatus_Model();
        /// <summary>
        /// Number held before the edit; it is sent to h_p_Gy_UpdateNumber alongside the new number.
        /// A null value is sent as just ".".
        /// </summary>
        public string HOldNumber;
        #endregion

        #region 类的事件
        public ClsGy_ExpenseStatus_Ctl()
        {
            MvarItemKey = "Gy_ExpenseStatus";
            MvarReportTitle = "费用情况设置";
            oModel = new Model.ClsGy_ExpenseStatus_Model();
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
                // Same column set as the area table but without HEnglishName. Flags become 1 or 0,
                // and HParentID and HLevel go in unquoted.
                oCn.RunProc("Insert into " + this.MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark)  Values('" +
                            SqlStr(oModel.HNumber) + "','" + SqlStr(oModel.HName) + "','" + SqlStr(oModel.HHelpCode) + "','" + SqlStr(oModel.HShortNumber) + "'," +
                            oModel.HParentID.ToString() + "," + oModel.HLevel.ToString()
                    + "," + Convert.ToString(oModel.HEndFlag ? 1 : 0) + ","
                        + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",'" +
                            SqlStr(oModel.HRemark) + "')", ref ClsPub.sExeReturnInfo);
                // Parent is updated after the insert; because both steps share the transaction,
                // either both persist or neither does.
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
                            + ",HRemark= '" + SqlStr(oModel.HRemark) + "' Where HItemID=" + sItemID, ref ClsPub.sExeReturnInfo);

                // Table name plus new and old numbers, each number with a "." appended; for
                // example, 0203 and 0201 become '0203.' and '0201.'.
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
                // Only active rows count, and the row with HItemID equal to sItemID is skipped, so
                // editing a record without changing its number finds no clash.
                DataSet DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HNumber='" + SqlStr(sCode) + "' and HItemID<>" + sItemID, MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (DS.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                else
                {
                    // Overwrites oModel.HItemID with the clashing row's ID when a match is found.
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
