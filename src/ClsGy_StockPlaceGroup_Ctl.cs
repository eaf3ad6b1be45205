/*
 * Inserts and updates rows of Gy_StockPlaceGroup from the public oModel and checks for another
 * active row with the same number. AddNew and ModifyByID each open a transaction on their own
 * ClsCN, write the row, set HEndflag to 0 on the parent row and commit. On an exception they roll
 * back and rethrow. ModifyByID also calls h_p_Gy_UpdateNumber with the new number and HOldNumber,
 * so HOldNumber must be set before it.
 */
using System;
using DBUtility;
using Model;
using Pub_Class;
using System.Windows.Forms;
using System.Data;
using Pub_Control;
using SQLHelper;

namespace DAL
{
    /// <summary>
    /// 描 述： 仓位组基础数据访问接口
    /// </summary>
    public class ClsGy_StockPlaceGroup_Ctl : ClsGy_Base_Ctl
    {
        private ClsCN oCn = new ClsCN();

        /// <summary>
        /// Filled by callers before AddNew or ModifyByID; HavParentCode also overwrites its
        /// HItemID.
        /// </summary>
        public ClsGy_StockPlaceGroup_Model oModel = new ClsGy_StockPlaceGroup_Model();

        /// <summary>
        /// 旧的编码号
        /// </summary>
        public string HOldNumber;

        public ClsGy_StockPlaceGroup_Ctl()
            : base()
        {
            MvarItemKey = "Gy_StockPlaceGroup";
            MvarReportTitle = "仓位组设置";
            oModel = new ClsGy_StockPlaceGroup_Model( );
        }

        private static string SqlText(string sValue)
        {
            // Doubles each single quote so text fits in a quoted literal, e.g. A'1 becomes A''1;
            // null becomes an empty string.
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        /// <summary>
        /// 新增信息
        /// </summary>
        /// <returns></returns>
        public override bool AddNew()
        {
            try
            {
                // All statements below share the transaction on oCn; any exception leads to
                // RollBack and a rethrow, so the method returns true or throws, never false.
                this.oCn.BeginTran();
                // HItemID is left to the table; HWHID, HParentID and HLevel are written as
                // unquoted numbers, and the flags as 1 or 0.
                this.oCn.RunProc(
                                "Insert into " + MvarItemKey + "  " +
                                "(HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HWHID,HRemark)" +
                                 "  Values('" +
                                                    SqlText(oModel.HNumber) + "','" +
                                                    SqlText(oModel.HName) + "','" +
                                                    SqlText(oModel.HHelpCode) + "','" +
                                                    SqlText(oModel.HShortNumber) + "'," +
                                                    oModel.HParentID.ToString() + "," +
                                                    oModel.HLevel.ToString() + "," +
                                                    Convert.ToString(oModel.HEndFlag == true ? 1 : 0) + "," +
                                                    Convert.ToString(oModel.HStopflag == true ? 1 : 0) + "," +
                                                    oModel.HWHID.ToString() + ",'" +
                                                    SqlText(oModel.HRemark) + "')"
                                                      , ref ClsPub.sExeReturnInfo);

                 // Sets HEndflag to 0 on the row whose HItemID equals HParentID; with HParentID 0
                 // only a row with HItemID 0 would change.
                 this.oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID + "", ref ClsPub.sExeReturnInfo);

                this.oCn.Commit();
                return true;
            }
            catch (Exception ex)
            {
                this.oCn.RollBack();
                throw ex;
            }
        }

        /// <summary>
        /// 根据ID值修改
        /// </summary>
        /// <param name="sItemID"></param>
        /// <returns></returns>
        public override bool ModifyByID(Int64 sItemID)
        {
            try
            {
                this.oCn.BeginTran();

                // The target row comes from sItemID, not oModel.HItemID; every editable column,
                // HWHID included, is overwritten from oModel.
                this.oCn.RunProc(
                  "Update " + MvarItemKey + " set " +
                  " HNumber='" + SqlText(oModel.HNumber) + "'," +
                  "HName='" + SqlText(oModel.HName) + "'," +
                  "HShortNumber='" + SqlText(oModel.HShortNumber) + "'," +
                  "HHelpCode='" + SqlText(oModel.HHelpCode) + "'," +
                  "HLevel=" + oModel.HLevel.ToString() + "," +
                  "HParentID=" + oModel.HParentID.ToString() + "," +
                  "HEndflag=" + Convert.ToString(oModel.HEndFlag == true ? 1 : 0) + "," +
                  "HStopflag=" + Convert.ToString(oModel.HStopflag == true ? 1 : 0) + "," +
                  "HWHID=" + oModel.HWHID.ToString() + "," +
                  "HRemark= '" + SqlText(oModel.HRemark) + "'" +
                  " Where HItemID=" + sItemID + "", ref ClsPub.sExeReturnInfo);

                // Runs after the row update in the same transaction; both numbers get a trailing
                // dot, e.g. new 02.01 and old 02.03 are passed as '02.01.' and '02.03.', and a
                // null HOldNumber becomes '.'.
                this.oCn.RunProc("exec h_p_Gy_UpdateNumber '" + MvarItemKey + "','" + SqlText(oModel.HNumber) + ".','" + SqlText(HOldNumber) + ".'", ref ClsPub.sExeReturnInfo);
                // Only the current parent is set to HEndflag=0; a former parent keeps its flag.
                this.oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID + "", ref ClsPub.sExeReturnInfo);

                this.oCn.Commit();
                return true;
            }
            catch (Exception ex)
            {
                this.oCn.RollBack();
                throw ex;
            }
        }
        #region 检查是否有上级编码

        /// <summary>
        /// 查看是否有上级编码，用于修改时检查
        /// </summary>
        /// <param name="sCode"></param>
        /// <returns></returns>
        public override bool HavParentCode(string sCode, long sItemID)
        {
            DataSet Ds;
            try
            {
                // Matches an active row whose HNumber equals sCode, excluding the row with ID
                // sItemID.
                Ds = this.oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HNumber='" + SqlText(sCode) + "' and HItemID<>" + sItemID + "", base.MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count == 0) return false;
                // Stores the found row's ID in oModel.HItemID; neither write method reads that
                // field, so a later AddNew or ModifyByID is unaffected.
                oModel.HItemID = Convert.ToInt64(Ds.Tables[0].Rows[0]["HItemID"]);
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
    }
}
