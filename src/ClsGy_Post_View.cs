/*
 * Loads post records from the Gy_Post table into omodel. GetInfoByID and GetInfoByNumber each run
 * a single SELECT through oCn and return false when it finds nothing. When a row is found, they
 * delegate to GetInfo, which replaces omodel with a model filled from the first row. Every method
 * passes its errors on to the caller. The constructor sets the title, the table key and the
 * SQLName list query, which shows rows with HStopflag=0 ordered by HItemID.
 */
using System;
using System.Data;
using Pub_Class;
using Model;
using SQLHelper;
namespace DAL
{
    /// <summary>
    /// 数据视图层
    /// </summary>
    public class ClsGy_Post_View :DBUtility.ClsGy_Base_View
    {
        #region   变量

        /// <summary> 
        /// Model实例 
        /// </summary>
        public Model.ClsGy_Post_Model omodel = new Model.ClsGy_Post_Model();

        /// <summary> 
        /// oCn 
        /// </summary>
        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();

        #endregion 变量

        #region   构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public ClsGy_Post_View()
        {
            //报表标题
            MvarReportTitle = "岗位设置";
            //传递key
            MvarItemKey = "Gy_Post";
            //编辑列表
            SQLName = "Select HItemID,HNumber 岗位代码,HName 岗位 from Gy_Post where HStopflag=0 Order by HItemID ";

        }

        #endregion 构造函数

        #region   释放资源

        /// <summary> 
        /// 释放本对象使用的所有资源。
        /// </summary>
        public void Dispose()
        {
            // The connection object oCn is not closed or released here; the only effect is
            // skipping finalization.
            GC.SuppressFinalize(this);
        }

        #endregion 释放资源

        #region   重载方法

        /// <summary>
        /// 通过ItemID查找' 
        /// </summary>
        /// <param name="sItemID">ItemID</param>
        /// <returns>Model</returns>
        public override bool GetInfoByID(long sItemID)
        {
            // Lookup result; the shared ClsPub.sExeReturnInfo is passed by ref to the call and may
            // be overwritten by it.
            DataSet oDs;
            try
            {
                // MvarItemKey supplies the table name, and the id is quoted, e.g. 15 gives
                // HItemID='15'.
                oDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                // An empty result returns false, so GetInfo, which indexes row 0, is only reached
                // with at least one row.
                if (oDs.Tables[0].Rows.Count == 0) return false;
                // The return value is GetInfo's, which is true once the model is filled.
                return GetInfo(oDs);
            }
            catch (Exception Err)
            {
                throw Err;
            }

        }

        /// <summary>
        /// 通过编码查找' 
        /// </summary>
        /// <param name="sNumber">编码</param>
        /// <returns>Model</returns>
        public override bool GetInfoByNumber(string sNumber)
        {
            // Lookup result for the code search below.
            DataSet oDs;
            try
            {
                // Single quotes are doubled and null becomes an empty string, so a code like a'b
                // is sent as 'a''b'.
                oDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber ?? "").Replace("'", "''") + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                // With no matching code, omodel keeps its previous contents.
                if (oDs.Tables[0].Rows.Count == 0) return false;
                return GetInfo(oDs);
            }
            catch (Exception Err)
            {
                throw Err;
            }

        }

        /// <summary>
        /// 查找赋值' 
        /// </summary>
        /// <param name="Ds">Ds</param>
        /// <returns>Model</returns>
        public override bool GetInfo(DataSet Ds)
        {
            //初始化
            try
            {
                // Built new each time, so earlier references to omodel keep the old record. Rows
                // after the first are ignored.
                omodel = new Model.ClsGy_Post_Model();
                // Column values go through ClsPub helpers for the type conversion; a column absent
                // from the result throws at the indexer.
                omodel.HItemID = ClsPub. isLong(Ds.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = ClsPub. isStrNull(Ds.Tables[0].Rows[0]["HNumber"]);
                omodel.HName = ClsPub. isStrNull(Ds.Tables[0].Rows[0]["HName"]);
                omodel.HShortNumber = ClsPub. isStrNull(Ds.Tables[0].Rows[0]["HShortNumber"]);
                omodel.HParentID = ClsPub. isLong(Ds.Tables[0].Rows[0]["HParentID"]);
                omodel.HLevel = ClsPub. isLong(Ds.Tables[0].Rows[0]["HLevel"]);
                omodel.HEndFlag = ClsPub. isBool(Ds.Tables[0].Rows[0]["HEndFlag"]);
                omodel.HStopflag = ClsPub. isBool(Ds.Tables[0].Rows[0]["HStopflag"]);
                omodel.HRemark = ClsPub. isStrNull(Ds.Tables[0].Rows[0]["HRemark"]);
                omodel.HHelpCode = ClsPub. isStrNull(Ds.Tables[0].Rows[0]["HHelpCode"]);
                // Reached only when all ten columns were read.
                return true;
            }
            catch (Exception Err)
            {
                // Rethrown to the caller; omodel may already be the new, partly filled instance.
                throw Err;
            }
        }

        #endregion 重载方法
    }
}
