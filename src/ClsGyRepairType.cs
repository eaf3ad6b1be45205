/*
 * Loads and saves rows of the Gy_RepairType table through a view class and a control class, each
 * holding its own ClsCN object. The view class builds a SELECT by ID or by number and returns
 * false when no row matches. Otherwise it copies the first row into a fresh omodel, which callers
 * then read. The control class writes oModel: AddNew inserts it, and ModifyByID updates one row
 * and then calls h_p_Gy_UpdateNumber with the new and old numbers. Both then set HEndflag to 0 on
 * the parent row inside one BeginTran/Commit pair, rolling back and rethrowing on any exception.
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
    /// 维修方式的查看操作类
    /// </summary>
    public class ClsGy_RepairType_View : ClsGy_Base_View
    {
        /// <summary>
        /// Filled only by GetInfo; when a lookup returns false it still holds whatever the previous
        /// successful lookup loaded.
        /// </summary>
        public ClsGy_RepairType_Model omodel = new ClsGy_RepairType_Model();

        private ClsCN oCn = new ClsCN();

        /// <summary>
        /// 初始化
        /// </summary>
        public ClsGy_RepairType_View()
            : base()
        {
            MvarReportTitle = "维修方式设置";
            MvarItemKey = "Gy_RepairType";
            // List query kept on the base class: only rows with HStopflag=0, ordered by HItemID,
            // with the code and name columns given display aliases.
            SQLName = "Select HItemID,HNumber 维修方式代码,HName 维修方式 from Gy_RepairType where HStopflag=0 Order by HItemID ";
        }

        private static string SqlText(string sValue)
        {
            // Escapes text for a single-quoted SQL literal by doubling each quote, e.g. O'Neil
            // becomes O''Neil; null becomes an empty string so the concatenated statement stays
            // well formed.
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose() { GC.SuppressFinalize(this); }

        /// <summary>
        /// 根据级ID获得完整信息
        /// </summary>
        /// <param name="sItemID"></param>
        /// <returns></returns>
        public override bool GetInfoByID(Int64 sItemID)
        {
            DataSet Ds;
            bool aValue;
            try
            {
                Ds = this.oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                // No match returns false without calling GetInfo, so omodel is left as it was.
                if (Ds.Tables[0].Rows.Count == 0) { return false; }
                aValue = this.GetInfo(Ds);
                return aValue;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 根据级代码获得完整信息
        /// </summary>
        /// <param name="sNumber"></param>
        /// <returns></returns>
        public override bool GetInfoByNumber(string sNumber)
        {
            DataSet Ds;
            bool aValue;
            try
            {
                // Unlike the list query, this filter ignores HStopflag, so a stopped row is still
                // found; if several rows share the number, GetInfo takes the first one returned.
                Ds = this.oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + SqlText(sNumber) + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count == 0) { return false; }
                aValue = this.GetInfo(Ds);
                return aValue;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 根据数据集获得基相关要本信息
        /// </summary>
        /// <param name="Ds"></param>
        /// <returns></returns>
        public override bool GetInfo(DataSet Ds)
        {
            try
            {
                // A new model is created before filling so no field from an earlier load survives;
                // only row 0 is read, and each column named below must exist or the DataRow
                // indexer throws.
                omodel = new ClsGy_RepairType_Model();
                omodel.HItemID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HNumber"]);
                omodel.HName = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HName"]);
                omodel.HShortNumber = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HShortNumber"]);
                omodel.HParentID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HParentID"]);
                omodel.HLevel = ClsPub.isLong(Ds.Tables[0].Rows[0]["HLevel"]);
                omodel.HEndFlag = ClsPub.isBool(Ds.Tables[0].Rows[0]["HEndFlag"]);
                omodel.HStopflag = ClsPub.isBool(Ds.Tables[0].Rows[0]["HStopflag"]);
                omodel.HRemark = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HRemark"]);
                omodel.HHelpCode = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HHelpCode"]);
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }



    /// <summary>
    /// 维修方式设置类
    /// </summary>
    public class ClsGy_RepairType_Ctl : ClsGy_Base_Ctl
    {
        /// <summary>
        /// 旧的编码号
        /// </summary>
        public string HOldNumber;
        private ClsCN oCn = new ClsCN();

        /// <summary>
        /// Callers fill this before AddNew or ModifyByID; HavParentCode also overwrites its
        /// HItemID.
        /// </summary>
        public ClsGy_RepairType_Model oModel = new ClsGy_RepairType_Model();

        /// <summary>
        /// 初始化
        /// </summary>
        public ClsGy_RepairType_Ctl()
            : base()
        {
            MvarItemKey = "Gy_RepairType";
            MvarReportTitle = "维修方式设置";
            oModel = new ClsGy_RepairType_Model();
        }

        private static string SqlText(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        #region 修改和新增

        /// <summary>
        /// 新增信息
        /// </summary>
        /// <returns></returns>
        public override bool AddNew()
        {
            try
            {
                // Both statements run between BeginTran and Commit on the same oCn; any exception
                // reaches the catch, which calls RollBack and rethrows, so the method returns true
                // or throws, never false.
                this.oCn.BeginTran();
                // HItemID is not in the column list, so its value is left to the table; text
                // fields pass through SqlText and the two flags are written as 1 or 0.
                this.oCn.RunProc(
                                "Insert into " + MvarItemKey + "  " +
                                "(HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark)" +
                                 "  Values('" +
                                                    SqlText(oModel.HNumber) + "','" +
                                                    SqlText(oModel.HName) + "','" +
                                                    SqlText(oModel.HHelpCode) + "','" +
                                                    SqlText(oModel.HShortNumber) + "'," +
                                                    oModel.HParentID.ToString() + "," +
                                                    oModel.HLevel.ToString() + "," +
                                                    Convert.ToString(oModel.HEndFlag == true ? 1 : 0) + "," +
                                                    Convert.ToString(oModel.HStopflag == true ? 1 : 0) + ",'" +
                                                    SqlText(oModel.HRemark) + "')"
                                                      , ref ClsPub.sExeReturnInfo);

                 // Sets HEndflag to 0 on the row named by HParentID; with HParentID 0 it only
                 // touches a row whose HItemID is 0, if one exists.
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

                // The row is chosen by sItemID, not oModel.HItemID, and every editable column,
                // including HParentID and HLevel, is overwritten from oModel.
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
                  "HRemark= '" + SqlText(oModel.HRemark) + "'" +
                  " Where HItemID=" + sItemID + "", ref ClsPub.sExeReturnInfo);

                // Runs after the row update in the same transaction; a dot is appended to both
                // numbers, so HNumber 01.02 and HOldNumber 01.01 are passed as '01.02.' and
                // '01.01.', and a null HOldNumber is passed as '.'.
                this.oCn.RunProc("exec h_p_Gy_UpdateNumber '" + MvarItemKey + "','" + SqlText(oModel.HNumber) + ".','" + SqlText(HOldNumber) + ".'", ref ClsPub.sExeReturnInfo);
                // Only the current parent gets HEndflag=0; the flag on a former parent is not
                // changed here.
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
        #endregion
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
                // Matches an active row (HStopflag=0) whose HNumber equals sCode, excluding the
                // row with ID sItemID.
                Ds = this.oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HNumber='" + SqlText(sCode) + "' and HItemID<>" + sItemID + "", base.MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count == 0) return false;
                // On a match the found row's ID is stored in oModel.HItemID; AddNew and ModifyByID
                // do not read that field, so a later write is unaffected.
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
