/*
 * Adds a column to Gy_Employee by running an ALTER TABLE statement built from the given name, type
 * and length.
 */
using System;
using Pub_Class;

namespace DBUtility
{
    /// <summary>
    /// 单据公用函数
    /// </summary>
    public static class Xt_BaseBillFun
    {
        /// <summary>
        /// 扣补项目增加后，在职员表上增加该项目的列（在调用者的连接及事务中执行）
        /// </summary>
        /// <param name="sColumnName">列名</param>
        /// <param name="sDataType">数据类型</param>
        /// <param name="sLength">长度</param>
        /// <param name="oCn">调用者的连接</param>
        public static bool Fun_AddField(string sColumnName, string sDataType, string sLength, SQLHelper.ClsCN oCn)
        {
            try
            {
                // The length goes inside parentheses after the type: HBonus, decimal and 18,2 give
                // "add HBonus decimal(18,2)". Any error is rethrown.
                return oCn.RunProc("alter table Gy_Employee add " + sColumnName + " " + sDataType + "(" + sLength + ")", ref ClsPub.sExeReturnInfo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
