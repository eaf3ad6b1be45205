/*
 * Loads work-section records from the Gy_ProcMul table into omodel. Both lookup methods query the
 * table and return false on an empty result. Otherwise they hand the DataSet to GetInfo, which
 * fills a new model from the first row with direct conversions and also reads the department id.
 * SQLName lists active rows ordered by HItemID.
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
    public class ClsGy_ProcMul_View :DBUtility.ClsGy_Base_View
    {
        #region   变量

        /// <summary>
        /// Replaced on each successful lookup; re-read it after every call.
        /// </summary>
        public Model.ClsGy_ProcMul_Model omodel = new Model.ClsGy_ProcMul_Model();
        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();

        #endregion 变量

        #region   构造函数

        /// <summary>
        /// MvarItemKey is the table name used in both lookups and the second argument to
        /// RunProcReturn.
        /// </summary>
        public ClsGy_ProcMul_View()
        {
            //报表标题
            MvarReportTitle = "工段设置";
            //传递key
            MvarItemKey = "Gy_ProcMul";
            //编辑列表
            SQLName = "Select HItemID,HNumber 工段代码,HName 工段 from Gy_ProcMul where HStopflag=0 Order by HItemID ";

        }

        #endregion 构造函数

        #region   释放资源

        public void Dispose()
        {
            // Only suppresses finalization; oCn is not released.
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
                // The id goes in as quoted text, e.g. 3 becomes HItemID='3'.
                oDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                // An empty table returns false here, since GetInfo reads row 0 unconditionally.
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
                // Quotes in the code are doubled and null is treated as empty, e.g. a'b is sent as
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
        /// <param name="DS">Ds</param>
        /// <returns>Model</returns>
        public override bool GetInfo(DataSet DS)
        {
            //初始化
            try
            {
                // Fresh model per lookup; only row 0 is read.
                omodel = new Model.ClsGy_ProcMul_Model();
                // Convert.ToInt64 throws on a DBNull value, so HItemID, HParentID, HLevel and
                // HDeptID must all be filled in the row.
                omodel.HItemID = Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
                // ToString on DBNull gives an empty string, so null text columns become empty
                // after Trim.
                omodel.HNumber = DS.Tables[0].Rows[0]["HNumber"].ToString().Trim();
                omodel.HName = DS.Tables[0].Rows[0]["HName"].ToString().Trim();
                omodel.HHelpCode = DS.Tables[0].Rows[0]["HHelpCode"].ToString().Trim();
                omodel.HShortNumber = DS.Tables[0].Rows[0]["HShortNumber"].ToString().Trim();
                omodel.HParentID = Convert.ToInt64(DS.Tables[0].Rows[0]["HParentID"]);
                omodel.HLevel = Convert.ToInt64(DS.Tables[0].Rows[0]["HLevel"]);
                // A direct cast: a DBNull in HEndFlag or HStopflag throws InvalidCastException.
                omodel.HEndFlag = (bool)DS.Tables[0].Rows[0]["HEndFlag"];
                omodel.HStopflag = (bool)DS.Tables[0].Rows[0]["HStopflag"];
                omodel.HRemark = DS.Tables[0].Rows[0]["HRemark"].ToString().Trim();
                // HDeptID must exist in the result, or the indexer throws.
                omodel.HDeptID = Convert.ToInt64(DS.Tables[0].Rows[0]["HDeptID"]);
                return true;
            }
            catch (Exception Err)
            {
                // The exception reaches the caller; omodel may be left partly filled.
                throw Err;
            }
        }

        #endregion 重载方法
    }
}
