/*
 * Writes rows of Xt_BillSourceSet, which form a tree like the campaign types. Each row also holds
 * settings for a source bill: type and type name, view name, report title, condition, order SQL,
 * key column and a red/blue flag. AddNew and ModifyByID run in one transaction on oCn, roll back
 * and rethrow on failure, and clear HEndflag on the parent row. ModifyByID also calls
 * h_p_Gy_UpdateNumber with the new and old numbers, so HOldNumber must be set first. HavParentCode
 * finds an active row by number and stores its id in oModel.HItemID.
 */
using System;
using System.Data;
using DBUtility;
using Model;
using Pub_Class;
using SQLHelper;

namespace DAL
{
    public class ClsXt_BillSourceSet_Ctl : ClsGy_Base_Ctl
    {
        SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        public ClsXt_BillSourceSet_Model oModel = new ClsXt_BillSourceSet_Model();
        /// <summary>
        /// The pre-edit number, passed to h_p_Gy_UpdateNumber by ModifyByID.
        /// </summary>
        public string HOldNumber;

        public ClsXt_BillSourceSet_Ctl()
        {
            MvarItemKey = "Xt_BillSourceSet";
            MvarReportTitle = "源单设置";
            oModel = new Model.ClsXt_BillSourceSet_Model();
        }

        /// <summary>
        /// Doubles single quotes so text can sit in a SQL literal and is stored exactly as typed.
        /// For example, a condition HType='A' is sent as 'HType=''A''' and saved as HType='A'.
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

                // HRedBlueFlag goes through ClsPub.BoolToString unquoted, while HEndFlag and
                // HStopflag use a 1/0 ternary. This call is the only RunProc here that passes no
                // sExeReturnInfo.
                oCn.RunProc("Insert into " + MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark,HRedBlueFlag,HSourceBillType ,HSourceBillTypeName,HViewName,HReportTitle,HCondtion,HOrderSql,HKeyCol) "
                                     +" Values('" + SqlText(oModel.HNumber) + "','" + SqlText(oModel.HName) + "','" + SqlText(oModel.HHelpCode) + "','" + SqlText(oModel.HShortNumber) + "'," + oModel.HParentID.ToString() + "," + oModel.HLevel.ToString() + "," + Convert.ToString(oModel.HEndFlag == true ? 1 : 0) + "," + Convert.ToString(oModel.HStopflag == true ? 1 : 0) + ",'" + SqlText(oModel.HRemark) + "',"
                                    + ClsPub.BoolToString(oModel.HRedBlueFlag) + ",'" + SqlText(oModel.HSourceBillType) + "','" + SqlText(oModel.HSourceBillTypeName) + "','" + SqlText(oModel.HViewName) + "','" + SqlText(oModel.HReportTitle) + "','" + SqlText(oModel.HCondtion) + "','" + SqlText(oModel.HOrderSql) + "','" + SqlText(oModel.HKeyCol) + "')");
            
                // Sets HEndflag to 0 on the row whose id equals the new HParentID, inside the same
                // transaction as the insert.
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID + "", ref ClsPub.sExeReturnInfo);
                oCn.Commit();
                Bln = true;
            }
            catch (Exception e)
            {
                // Rolls back both the insert and the parent update, then rethrows.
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


                // Rewrites every column, the bill-source settings included, on the row given by
                // sItemID; oModel.HItemID is not used to pick the row.
                oCn.RunProc("Update " + MvarItemKey + " set  HNumber='" + SqlText(oModel.HNumber) + "',HName='" + SqlText(oModel.HName) + "',HShortNumber='" + SqlText(oModel.HShortNumber) + "',"
                          + "HRedBlueFlag=" + ClsPub.BoolToString(oModel.HRedBlueFlag) + ",HSourceBillType='" + SqlText(oModel.HSourceBillType) + "',HSourceBillTypeName='" + SqlText(oModel.HSourceBillTypeName)+ "',HViewName='" + SqlText(oModel.HViewName) + "',HReportTitle='" + SqlText(oModel.HReportTitle) + "',HCondtion='" + SqlText(oModel.HCondtion) + "',HOrderSql='" + SqlText(oModel.HOrderSql) + "',HKeyCol='" + SqlText(oModel.HKeyCol) + "',HHelpCode='" + SqlText(oModel.HHelpCode) + "',HLevel=" + oModel.HLevel.ToString() + ",HParentID=" + oModel.HParentID.ToString() + ",HEndflag=" + Convert.ToString(oModel.HEndFlag == true ? 1 : 0) + ",HStopflag=" + Convert.ToString(oModel.HStopflag == true ? 1 : 0) + ",HRemark= '" + SqlText(oModel.HRemark) + "' Where HItemID=" + sItemID + "", ref ClsPub.sExeReturnInfo);
                
                // Both numbers are sent with a '.' appended, for example '0101.' and '0102.',
                // inside the same transaction as the update.
                oCn.RunProc("exec h_p_Gy_UpdateNumber '" + MvarItemKey + "','" + SqlText(oModel.HNumber) + ".','" + SqlText(HOldNumber) + ".'", ref ClsPub.sExeReturnInfo);
                // Only the current parent is updated; a former parent keeps its HEndflag.
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID + "", ref ClsPub.sExeReturnInfo);
                oCn.Commit();
                Bln = true;
            }
            catch (Exception e)
            {
                // Undoes the update, the number procedure and the parent change together.
                oCn.RollBack();
                throw e;
            }
            return Bln;
        }
        #endregion
        #region 判断上级代码是否存在
        /// <summary>
        /// Matches active rows with number sCode other than sItemID. It returns false on no match.
        /// On a match it writes the first row's id into oModel.HItemID and returns true.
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
                // This overwrites oModel.HItemID, so a model filled for editing loses its own id
                // after this lookup.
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
