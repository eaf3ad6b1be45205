/*
 * Loads quota-group records from the Gy_ProcPriceRelaGroup table into omodel. GetInfoByID and
 * GetInfoByNumber each run one query through oCn and return false when no row matches, leaving
 * omodel unchanged. When a row matches, GetInfo replaces omodel with a new model built from that
 * first row and returns true. Exceptions from any of the three are passed on to the caller. The
 * constructor sets the title and table key, and SQLName holds the list query of rows with
 * HStopflag=0 in HItemID order.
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
    public class ClsGy_ProcPriceRelaGroup_View :DBUtility.ClsGy_Base_View
    {
        #region   变量

        /// <summary> 
        /// Model实例 
        /// </summary>
        public Model.ClsGy_ProcPriceRelaGroup_Model omodel = new Model.ClsGy_ProcPriceRelaGroup_Model();

        /// <summary> 
        /// oCn 
        /// </summary>
        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();

        #endregion 变量

        #region   构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public ClsGy_ProcPriceRelaGroup_View()
        {
            //报表标题
            MvarReportTitle = "定额归集组设置";
            //传递key
            MvarItemKey = "Gy_ProcPriceRelaGroup";
            //编辑列表
            SQLName = "Select HItemID,HNumber 定额归集组代码,HName 定额归集组 from Gy_ProcPriceRelaGroup where HStopflag=0 Order by HItemID ";

        }

        #endregion 构造函数

        #region   释放资源

        /// <summary> 
        /// 释放本对象使用的所有资源。
        /// </summary>
        public void Dispose()
        {
            // Nothing is closed here, including oCn; the call only skips finalization.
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
            // Holds the query result; the ref argument ClsPub.sExeReturnInfo is a shared static
            // that the call may overwrite.
            DataSet oDs;
            try
            {
                // The table comes from MvarItemKey and the id is quoted, so 21 becomes
                // HItemID='21'.
                oDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                // Returning false here keeps GetInfo, which indexes row 0, from ever seeing an
                // empty table.
                if (oDs.Tables[0].Rows.Count == 0) return false;
                // The result is GetInfo's, which is true once every column has been copied.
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
            // Holds the result of the code search.
            DataSet oDs;
            try
            {
                // Quotes are doubled and null is sent as an empty string, so a'b becomes 'a''b'.
                oDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber ?? "").Replace("'", "''") + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                // No match leaves omodel holding the previous record.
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
                // A new model each time, so a caller's earlier reference keeps the old record;
                // only row 0 is read.
                omodel = new Model.ClsGy_ProcPriceRelaGroup_Model();
                // Values are converted with ClsPub helpers, and a column absent from the result
                // throws at the indexer.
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
                // Reached only after all ten fields are set.
                return true;
            }
            catch (Exception Err)
            {
                // Rethrown to the caller; omodel may already point at the new, partly filled
                // instance.
                throw Err;
            }
        }

        #endregion 重载方法
    }
}
