/*
 * Saves document-type records in the Gy_PaperSort table with the same pattern as the other Gy
 * controllers. AddNew inserts and ModifyByID updates by HItemID, each inside one transaction on
 * oCn that is rolled back and rethrown on failure. Both methods then clear HEndflag on the parent
 * row. ModifyByID additionally hands the new and old numbers to a stored procedure, so HOldNumber
 * must be filled in first. HavParentCode reports whether another active row already uses a number.
 */
using System;
using System.Data;
using Pub_Class;
using SQLHelper;
using DBUtility;
using Model;
using System.Windows.Forms;


namespace DAL
{
    /// <summary>
    /// 证件类别类
    /// </summary>
    public class ClsGy_PaperSort_Ctl : ClsGy_Base_Ctl
    {
        #region 字段属性
        /// <summary>
        /// Previous number of the record being edited. The caller fills it in, and ModifyByID reads
        /// it.
        /// </summary>
        public string HOldNumber;
        //
        public ClsGy_PaperSort_Model oModel = new ClsGy_PaperSort_Model();

        /// <summary>
        /// Shared connection. The transaction begun in AddNew or ModifyByID lives on this object
        /// until Commit or RollBack.
        /// </summary>
        private ClsCN oCn = new ClsCN();
        #endregion

        #region 构造函数
        public ClsGy_PaperSort_Ctl()
            : base()
        {
            MvarItemKey = "Gy_PaperSort";
            MvarReportTitle = "证件类别设置";
            oModel = new ClsGy_PaperSort_Model();
        }
        #endregion

        #region 函数定义
        /// <summary>
        /// Escapes quotes by doubling them (it's becomes it''s). Null passes through and ends up as
        /// an empty literal '' once concatenated.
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
                // Flags are written as 1 for true and 0 for false. Numeric parent and level values
                // are inserted without quotes.
                string Sql = "Insert into " + MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark) " +
                               " Values('" + SqlStr(oModel.HNumber) + "','" + SqlStr(oModel.HName) + "','" + SqlStr(oModel.HHelpCode) + "','" + SqlStr(oModel.HShortNumber) + "'," + oModel.HParentID + "," + oModel.HLevel + "," +
                                   "" + Convert.ToString(oModel.HEndFlag ? 1 : 0) + "," + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",'" + SqlStr(oModel.HRemark) + "')";
                oCn.RunProc(Sql, ref ClsPub.sExeReturnInfo);

                //修改上级编码状态
                 Sql = "Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID;
                // The parent row identified by HParentID gets HEndflag=0 in the same transaction
                // as the insert, so either both changes persist or neither does.
                oCn.RunProc(Sql, ref ClsPub.sExeReturnInfo);
                // Reached only when both statements succeed. Any exception skips it and rolls back
                // instead.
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
                string Sql = "Update " + MvarItemKey+ " set  HNumber='" + SqlStr(oModel.HNumber) + "',HName='" + SqlStr(oModel.HName) +
                    "',HShortNumber='" + SqlStr(oModel.HShortNumber) + "',HHelpCode='" + SqlStr(oModel.HHelpCode) + "',HLevel=" + oModel.HLevel + 
                    ",HParentID=" + oModel.HParentID + ",HEndflag=" + Convert.ToString(oModel.HEndFlag ? 1 : 0) + ",HStopflag=" + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",HRemark= '" + SqlStr(oModel.HRemark) + 
                    "' Where HItemID=" + sItemID;
                oCn.RunProc(Sql, ref ClsPub.sExeReturnInfo);

               
                //修改下级编码
                 Sql = "exec h_p_Gy_UpdateNumber '" + MvarItemKey + "','" + SqlStr(oModel.HNumber) + ".','" + SqlStr(HOldNumber) + ".'";
                // The new number and HOldNumber each get a trailing dot before being passed, e.g.
                // 03 and 01 become '03.' and '01.'. A null HOldNumber is sent as '.' alone.
                oCn.RunProc(Sql, ref ClsPub.sExeReturnInfo);

                //修改上级编码状态
                 Sql = "Update " + MvarItemKey  + " set HEndflag=0 where HItemID=" + oModel.HParentID;
                // Run after the row update, so the parent named by the possibly changed HParentID
                // is the one updated.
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
                // Only active rows count, and the row being edited (sItemID) is excluded. Returns
                // true when some other active row holds sCode.
                oDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HNumber='" + SqlStr(sCode) + "' and HItemID<>" + sItemID + "",
                    MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (oDs.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                else
                {
                    // Stores the first matching row's id in oModel.HItemID, replacing whatever id
                    // the model held.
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
