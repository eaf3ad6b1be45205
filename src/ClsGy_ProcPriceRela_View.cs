/*
 * Loads one record of the Gy_ProcPriceRela table into the public omodel field, looked up either by
 * HItemID or by HNumber. The constructor gives the base view its title, table key and list query.
 * Both lookups build a SELECT over the table named by MvarItemKey and return false when no row
 * comes back. Otherwise they pass the DataSet to GetInfo, which copies the first row into a fresh
 * model. Callers read omodel after a true result; a false result leaves the earlier omodel in
 * place.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Pub_Class;
namespace DAL
{
	/// <summary>
	/// 定额归集数据展示
	/// </summary>
	public class ClsGy_ProcPriceRela_View:DBUtility.ClsGy_Base_View
	{
        #region "属性及模块变量"
        /// <summary>
        /// Each successful GetInfo replaces this object rather than updating it, so a reference
        /// taken earlier keeps the old values.
        /// </summary>
        public Model.ClsGy_ProcPriceRela_Model omodel = new Model.ClsGy_ProcPriceRela_Model();
        SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        #endregion	

        #region "构造函数、析构函数及自动生成部分方法"
        public ClsGy_ProcPriceRela_View()
        {
            MvarReportTitle = "定额归集设置";
            // Serves both as the table name in the SELECTs and as the DataSet table name passed to
            // RunProcReturn.
            MvarItemKey = "Gy_ProcPriceRela";
            // The list shows only rows with HStopflag=0, ordered by HItemID, with HNumber and
            // HName given display headers. The ID and code lookups below do not filter on
            // HStopflag, so stopped records still load through them.
            SQLName = "Select HItemID,HNumber 定额归集代码,HName 定额归集 from Gy_ProcPriceRela where HStopflag=0 Order by HItemID ";
        }
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
        #endregion
        #region "实现DBUtility.ClsGy_Base_View  基础档案操作接口"
        /// <summary>
        /// 根据id获取相应资料
        /// </summary>
        /// <param name="sItemID">资料id</param>
        /// <returns></returns>
        public override bool GetInfoByID(Int64 sItemID)
        {
            try
            {
                // The Int64 id is placed inside quotes, for example Where HItemID='42' for sItemID
                // 42; its text holds only digits and a sign, so it needs no escaping.
                DataSet Ds = (oCn as SQLHelper.ClsSqlHelper).RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                // Only table 0 is checked; with zero rows the method returns false without
                // touching omodel.
                if (Ds.Tables[0].Rows.Count == 0)
                    return false;
                else
                    return GetInfo(Ds);
            }
            catch (Exception sysError)
            {
                throw sysError;
            }
        }
        /// <summary>
        /// 根据编码获取相应资料
        /// </summary>
        /// <param name="sNumber">资料编码</param>
        /// <returns></returns>
        public override bool GetInfoByNumber(string sNumber)
        {
            try
            {
                // SqlStr doubles single quotes, so a code such as O'B is sent as 'O''B'.
                DataSet Ds = (oCn as SQLHelper.ClsSqlHelper).RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + SqlStr(sNumber) + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count == 0)
                    return false;
                else
                    return GetInfo(Ds);
            }
            catch (Exception sysError)
            {
                throw sysError;
            }
        }
        /// <summary>
        /// 根据数据集获取相应资料
        /// </summary>
        /// <param name="Ds">数据集</param>
        /// <returns></returns>
        public override bool GetInfo(DataSet Ds)
        {
            try
            {
                omodel = new Model.ClsGy_ProcPriceRela_Model();
                // Only row 0 is read, so any further matching rows are ignored. A column absent
                // from the result raises an exception, which the catch rethrows.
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
                // HMaterID is read from the row as well, so the table must have that column.
                omodel.HMaterID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HMaterID"]);
                return true;
            }
            catch (Exception sysError)
            {
                throw sysError;
            }
        }
        #endregion
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlStr(object sValue)
        {
            // Convert.ToString turns a null argument into an empty string, so this returns ""
            // instead of throwing.
            return Convert.ToString(sValue).Replace("'", "''");
        }
    }
}
