/*
 * Base class for maintaining master data. Subclasses override the add, modify and parent-code
 * checks, which return false here, and set MvarItemKey to the table that both delete methods act
 * on.
 */
using System;
using Pub_Class;

namespace DBUtility
{
    /// <summary>
    /// 基础资料维护基类
    /// </summary>
    public class ClsGy_Base_Ctl
    {
        public string MvarItemKey = "";
        public string MvarReportTitle = "";

        public virtual bool AddNew()
        {
            return false;
        }

        public virtual bool ModifyByID(long sItemID)
        {
            return false;
        }

        public virtual bool HavParentCode(string sCode, long sItemID)
        {
            return false;
        }

        /// <summary>
        /// 根据内码删除记录
        /// </summary>
        public bool DeleteByID(long sItemID)
        {
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            // Deletes from the table named in MvarItemKey. The result message is written to the
            // shared ClsPub.sExeReturnInfo.
            return oCn.RunProc("Delete from " + MvarItemKey + " Where HItemID=@HItemID", ref ClsPub.sExeReturnInfo, oCn.CreatePara("@HItemID", sItemID));
        }

        /// <summary>
        /// 根据代码删除记录
        /// </summary>
        public bool DeleteByNumber(string sNumber)
        {
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            // Works like DeleteByID but matches on the code column HNumber.
            return oCn.RunProc("Delete from " + MvarItemKey + " Where HNumber=@HNumber", ref ClsPub.sExeReturnInfo, oCn.CreatePara("@HNumber", sNumber));
        }
    }
}
