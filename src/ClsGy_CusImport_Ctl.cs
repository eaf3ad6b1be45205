/*
 * Maintains customer-importance items in the Gy_CusImport table, which forms a tree through
 * HParentID, HLevel and the leaf flag HEndFlag. The caller fills oModel first. AddNew inserts that
 * model, and ModifyByID updates a row from it, also using HOldNumber. Each write runs in a
 * transaction that also clears HEndflag on the parent, so the parent stops counting as a leaf.
 * HavParentCode checks whether an active item with a given code exists and stores that item's ID
 * in oModel.HItemID.
 */
using System;
using System.Data;
using Pub_Class;
using DBUtility;
using SQLHelper;
using Model;

namespace DAL
{
    #region
    /// <summary>
    /// 客户重要性设置
    /// </summary>
    public class ClsGy_CusImport_Ctl : ClsGy_Base_Ctl
    {
        /// <summary>
        /// ModifyByID sends this value to h_p_Gy_UpdateNumber as the code before the edit, so set
        /// it before calling.
        /// </summary>
        public string HOldNumber;	//客户重要性设置的旧代码
        private ClsCN oCn = new ClsCN();
        /// <summary>
        /// 定义业务对象
        /// </summary>
        public ClsGy_CusImport_Model oModel = new ClsGy_CusImport_Model();
        public ClsGy_CusImport_Ctl()
        {
            MvarItemKey = "Gy_CusImport";
            MvarReportTitle = "客户重要性设置";
            oModel = new ClsGy_CusImport_Model();
        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string sValue)
        {
            // Doubles single quotes for embedding in SQL literals, e.g. it's becomes it''s. Null
            // becomes an empty string.
            return sValue == null ? "" : sValue.Replace("'", "''");
        }
        /// <summary>
        /// 新增客户重要性设置
        /// </summary>
        /// <returns>true=新增成功，</returns>
        public override bool AddNew()
        {
            try
            {
                oCn.BeginTran();	//开始事务
                // HItemID is left out of the column list, so the database supplies it. Booleans
                // are written as 1 or 0, and HParentID and HLevel are written unquoted as numbers.
                oCn.RunProc("Insert into " + this.MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark)  Values('" + SqlText(oModel.HNumber) + "','" + SqlText(oModel.HName) + "','" + SqlText(oModel.HHelpCode) + "','" + SqlText(oModel.HShortNumber) + "'," + oModel.HParentID + "," + oModel.HLevel + "," + Convert.ToString(oModel.HEndFlag ? 1 : 0) + "," + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",'" + SqlText(oModel.HRemark) + "')", ref ClsPub.sExeReturnInfo);
                // Marks the parent as no longer a leaf in the same transaction as the insert.
                oCn.RunProc("Update " + this.MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID, ref ClsPub.sExeReturnInfo);
                // The commit happens only after both statements succeed. An exception in either
                // one leads to the rollback below.
                oCn.Commit();
                return true;
            }
            catch (Exception Err)
            {
                //撤消事务
                oCn.RollBack();
                // Failures are rethrown after the rollback, so the method either returns true or
                // throws.
                throw Err;
            }
        }
        /// <summary>
        /// 修改客户重要性设置
        /// </summary>
        /// <returns>true=修改成功</returns>
        public override bool ModifyByID(long sItemID)
        {
            try
            {
                oCn.BeginTran();	//开始事务
                // All fields, including HParentID and HLevel, are overwritten from oModel for the
                // row identified by sItemID.
                oCn.RunProc("Update " + MvarItemKey + " set  HNumber='" + SqlText(oModel.HNumber) + "',HName='" + SqlText(oModel.HName) + "',HShortNumber='" + SqlText(oModel.HShortNumber) + "',HHelpCode='" + SqlText(oModel.HHelpCode) + "',HLevel=" + oModel.HLevel.ToString() + ",HParentID=" + oModel.HParentID.ToString() + ",HEndflag=" + Convert.ToString(oModel.HEndFlag ? 1 : 0) + ",HStopflag=" + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",HRemark= '" + SqlText(oModel.HRemark) + "' Where HItemID=" + sItemID, ref ClsPub.sExeReturnInfo);
                // The procedure receives the table name plus the new and old codes, each with a
                // trailing dot. For example, renaming 01 to 02 passes '02.' and '01.'.
                oCn.RunProc("exec h_p_Gy_UpdateNumber '" + MvarItemKey + "','" + SqlText(oModel.HNumber) + ".','" + SqlText(HOldNumber) + ".'", ref ClsPub.sExeReturnInfo);

                // The parent currently named in oModel gets HEndflag=0, which also covers the case
                // where the edit moved the item under a new parent.
                oCn.RunProc("Update " + this.MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID, ref ClsPub.sExeReturnInfo);
                oCn.Commit();

                return true;
            }
            catch (Exception Err)
            {
                //撤消事务
                oCn.RollBack();
                throw Err;
            }
        }

        /// <summary>
        ///自动判断父代码是否存在
        /// </summary>
        ///<param name="sCode">代码</param>
        /// <param name="sItemID">排除的ItemID</param>
        public override bool HavParentCode(string sCode, long sItemID)
        {
            DataSet Ds;	//结果集
            try
            {
                // Only active items count. Excluding sItemID keeps an item from matching its own
                // code.
                Ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HNumber='" + SqlText(sCode) + "' and HItemID<>" + sItemID, MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count <= 0)
                {
                    return false;
                }
                else
                {
                    //初始化
                    this.oModel.HItemID = Convert.ToInt64(Ds.Tables[0].Rows[0]["HItemID"]);
                    // On a match, oModel.HItemID is overwritten with the found item's ID, so read
                    // it as the parent's ID after a true result.
                    return true;	//返回成功
                }
            }
            catch (Exception Err)
            {
                throw Err;
            }
        }
    }
    #endregion
}
