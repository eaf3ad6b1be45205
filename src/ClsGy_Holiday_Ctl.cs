/*
 * Stores holiday records in the Gy_Holiday table. AddNew inserts the model's fields and ModifyByID
 * rewrites one row by HItemID. Each runs its statements in one transaction on the shared oCn
 * connection, and any exception rolls the transaction back and is rethrown. HavParentCode looks
 * for another active row with the same number. ModifyByID also needs HOldNumber set beforehand,
 * because it passes both the old and the new number to a stored procedure.
 */
using System;
using System.Data;
using Pub_Class;
using SQLHelper;
using DBUtility;
using Model;

namespace DAL
{
    /// <summary>
    /// 节假日设置类
    /// </summary>
    public class ClsGy_Holiday_Ctl : ClsGy_Base_Ctl
    {
        #region 字段属性
        /// <summary>
        /// Number the record had before editing. Only ModifyByID reads it, so the caller must
        /// assign it before calling that method.
        /// </summary>
        public string HOldNumber;
        //
        public ClsGy_Holiday_Model oModel = new ClsGy_Holiday_Model();

        /// <summary>
        /// One connection object runs every statement and transaction of this instance, so
        /// BeginTran, RunProc and Commit all act on the same connection.
        /// </summary>
        private ClsCN oCn = new ClsCN();
        #endregion

        #region 构造函数
        public ClsGy_Holiday_Ctl()
            : base()
        {
            MvarItemKey = "Gy_Holiday";
            MvarReportTitle = "节假日设置";
            oModel = new ClsGy_Holiday_Model();
        }
        #endregion

        #region 函数定义
        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. A null value stays null, and string concatenation then writes it as
        /// nothing, giving ''.
        /// </summary>
        private static string SqlStr(string sValue)
        {
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        /// <summary>
        /// 增加一条记录
        /// </summary>
        /// <returns></returns>
        public override bool AddNew()
        {
            try
            {
                oCn.BeginTran();
                // Booleans are written as 1 or 0, HParentID and HLevel go in unquoted, and
                // HHolidayDate is stored as quoted text.
                string Sql = "Insert into " + MvarItemKey + " " +
                " (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark,HHolidayDate) " +
                " Values('" + SqlStr(oModel.HNumber) + "','" + SqlStr(oModel.HName) + "','" + SqlStr(oModel.HHelpCode) + "','" + SqlStr(oModel.HShortNumber) + "'," + oModel.HParentID + "," + oModel.HLevel + "," +
                    "" + Convert.ToString(oModel.HEndFlag ? 1 : 0) + "," + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",'" + SqlStr(oModel.HRemark) + "','" + SqlStr(oModel.HHolidayDate) + "')";
                oCn.RunProc(Sql, ref ClsPub.sExeReturnInfo);

                //修改上级编码状态
                Sql = "Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID;
                // Clears HEndflag on the row whose HItemID is the new record's HParentID. If no
                // row has that id, nothing changes.
                oCn.RunProc(Sql, ref ClsPub.sExeReturnInfo);
                // The commit comes only after both statements. A failure jumps to the catch, so
                // the method either returns true or throws; it never returns false.
                oCn.Commit();
                return true;
            }
            catch (Exception oerr)
            {
                oCn.RollBack();
                throw oerr;
            }
        }

        /// <summary>
        /// 根据Id修改一条记录
        /// </summary>
        /// <param name="sItemID"></param>
        /// <returns></returns>
        public override bool ModifyByID(long sItemID)
        {
            try
            {
                oCn.BeginTran();
                string Sql = "Update " + MvarItemKey + " set  HNumber='" + SqlStr(oModel.HNumber) + "',HName='" + SqlStr(oModel.HName) +
                    "',HShortNumber='" + SqlStr(oModel.HShortNumber) + "',HHelpCode='" + SqlStr(oModel.HHelpCode) + "',HLevel=" + oModel.HLevel +
                    ",HParentID=" + oModel.HParentID + ",HEndflag=" + Convert.ToString(oModel.HEndFlag ? 1 : 0) + ",HStopflag=" + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",HHolidayDate='" + SqlStr(oModel.HHolidayDate) + "',HRemark= '" + SqlStr(oModel.HRemark) +
                    "' Where HItemID=" + sItemID;
                oCn.RunProc(Sql, ref ClsPub.sExeReturnInfo);
                //修改下级编码
                Sql = "exec h_p_Gy_UpdateNumber '" + MvarItemKey + "','" + SqlStr(oModel.HNumber) + ".','" + SqlStr(HOldNumber) + ".'";
                // Runs after the row update inside the same transaction. A dot is appended to both
                // numbers, e.g. new 01 and old 02 are passed as '01.' and '02.'.
                oCn.RunProc(Sql, ref ClsPub.sExeReturnInfo);
                //修改上级编码状态
                Sql = "Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID;
                oCn.RunProc(Sql, ref ClsPub.sExeReturnInfo);
                oCn.Commit();
                return true;
            }
            catch (Exception oerr)
            {
                oCn.RollBack();
                throw oerr;
            }
        }

        /// <summary>
        /// 判断编码是否重复
        /// </summary>
        /// <param name="sCode"></param>
        /// <param name="sItemID"></param>
        /// <returns></returns>
        public override bool HavParentCode(string sCode, long sItemID)
        {
            DataSet oDs;
            try
            {
                // Stopped rows (HStopflag=1) are ignored, and excluding sItemID lets a record keep
                // its own number. For example, checking 01 with sItemID 5 returns false when only
                // row 5 holds 01.
                oDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HNumber='" + SqlStr(sCode) + "' and HItemID<>" + sItemID + "",
                    MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (oDs.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                else
                {
                    // Side effect: oModel.HItemID is overwritten with the id of the first
                    // duplicate found.
                    oModel.HItemID = Convert.ToInt64(oDs.Tables[0].Rows[0]["HItemID"]);
                    return true;
                }
            }
            catch (Exception oerr)
            {
                throw oerr;
            }
        }
        #endregion
    }
}
