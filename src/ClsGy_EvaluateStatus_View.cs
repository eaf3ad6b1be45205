/*
 * Reads evaluation-status records from the Gy_EvaluateStatus table into the omodel field.
 * GetInfoByID and GetInfoByNumber each query the table. When a row comes back, they hand the
 * DataSet to GetInfo, which rebuilds omodel from the first row. With no rows they return false and
 * leave omodel as it was. Errors are passed on to the caller. SQLName holds the list query, which
 * shows only active rows in HItemID order with the code and name columns renamed.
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
    public class ClsGy_EvaluateStatus_View :DBUtility.ClsGy_Base_View
    {
        #region   变量

        /// <summary>
        /// Replaced by a new instance on each successful lookup, so a reference taken earlier keeps
        /// the old values.
        /// </summary>
        public Model.ClsGy_EvaluateStatus_Model omodel = new Model.ClsGy_EvaluateStatus_Model();
        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();

        #endregion 变量

        #region   构造函数

        /// <summary>
        /// MvarItemKey is both the table queried below and the second argument to RunProcReturn.
        /// </summary>
        public ClsGy_EvaluateStatus_View()
        {
            //报表标题
            MvarReportTitle = "评价情况设置";
            //传递key
            MvarItemKey = "Gy_EvaluateStatus";
            //编辑列表
            SQLName = "Select HItemID,HNumber 评价情况代码,HName 评价情况 from Gy_EvaluateStatus where HStopflag=0 Order by HItemID ";

        }

        #endregion 构造函数

        #region   释放资源

        public void Dispose()
        {
            // Only suppresses finalization; oCn is not touched.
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
            DataSet oDs;
            try
            {
                // The id is written between quotes, so 42 gives HItemID='42'.
                oDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                // Returns false before GetInfo is called, because GetInfo indexes row 0 and would
                // throw on an empty table.
                if (oDs.Tables[0].Rows.Count == 0) return false;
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
            DataSet oDs;
            try
            {
                // Single quotes in the code are doubled and null becomes empty, so a'b is sent as
                // 'a''b'.
                oDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber ?? "").Replace("'", "''") + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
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
                // Starts from a fresh model so no field from an earlier lookup survives. Only row
                // 0 is read and any further rows are ignored.
                omodel = new Model.ClsGy_EvaluateStatus_Model();
                // Each column goes through a ClsPub conversion helper rather than a direct cast.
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
                // A column missing from the result makes the indexer throw before this point, so
                // true means every field was read.
                return true;
            }
            catch (Exception Err)
            {
                throw Err;
            }
        }

        #endregion 重载方法
    }
}
