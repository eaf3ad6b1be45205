/*
 * Loads one exception-type record from Gy_ErrType into the public omodel field, by internal ID or
 * by code. It follows the same path as the bad-reason view: look up rows, return false on none, or
 * else copy the first row through GetInfo. Unlike that view, GetInfo here converts columns
 * directly with Convert, ToString and casts rather than through ClsPub helpers, and it reads no
 * department or process columns.
 */
using System;
using System.Data;
using DBUtility;
using Pub_Class;
using SQLHelper;
using Model;

namespace DAL
{
    /// 文件名：ClsGy_ErrType_View.cs
    /// 创建日期：2007-7-7 20:25:35
    /// 功能：异常类型表-指针对象
    /// 修改说明：
    /// 修改日期：2008-11-23
    /// 修改原因：修改构造和析构
    public class ClsGy_ErrType_View:ClsGy_Base_View
    {
        #region 变量

        /// 数据对象
        public Model.ClsGy_ErrType_Model omodel = new Model.ClsGy_ErrType_Model();
        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        #endregion;
        #region 初始化对象
        public ClsGy_ErrType_View()
        {
            MvarReportTitle = "异常类型设置";
            MvarItemKey = "Gy_ErrType";
            // Only active rows (HStopflag=0) appear in the list query, ordered by HItemID.
            SQLName = "Select HItemID,HNumber 异常类型代码,HName 异常类型 from Gy_ErrType where HStopflag=0 Order by HItemID ";
        }
        ///析构函数
        public void Dispose()
        {
            System.GC.SuppressFinalize(this);
        }
        #endregion

        #region 通过流水号读取
        public override bool GetInfoByID(Int64 sItemID)
        {
            System.Data.DataSet OutDS;
            try
            {
                // sItemID is compared as a quoted literal, such as HItemID='7'. When no rows come
                // back the method returns false and omodel keeps its earlier contents.
                OutDS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey,ref ClsPub.sExeReturnInfo);
                if (OutDS.Tables[0].Rows.Count == 0) return false;
                return GetInfo(OutDS);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }

        }
        #endregion;
        #region 通过编码读取

        public override bool GetInfoByNumber(string sNumber)
        {
            System.Data.DataSet OutDS;
            try
            {
                // A null code becomes empty, and apostrophes are doubled before the code is quoted
                // into the filter.
                OutDS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber ?? "").Replace("'", "''") + "'", MvarItemKey,ref ClsPub.sExeReturnInfo);
                if (OutDS.Tables[0].Rows.Count == 0) return false;
                return GetInfo(OutDS);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region 根据返回的DATASET返回
        /// 根据返回的DATASET返回
        public override bool GetInfo(System.Data.DataSet DS)
        {
            try
            {
                // Database nulls behave differently per column. ToString on DBNull gives an empty
                // string, but Convert.ToInt64 and the bool casts throw InvalidCastException on
                // DBNull, which the catch rethrows.
                omodel = new Model.ClsGy_ErrType_Model();
                omodel.HItemID = Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = DS.Tables[0].Rows[0]["HNumber"].ToString().Trim();
                omodel.HName = DS.Tables[0].Rows[0]["HName"].ToString().Trim();
                omodel.HHelpCode = DS.Tables[0].Rows[0]["HHelpCode"].ToString().Trim();
                omodel.HShortNumber = DS.Tables[0].Rows[0]["HShortNumber"].ToString().Trim();
                omodel.HParentID = Convert.ToInt64(DS.Tables[0].Rows[0]["HParentID"]);
                omodel.HLevel = Convert.ToInt64(DS.Tables[0].Rows[0]["HLevel"]);
                omodel.HEndFlag = (bool)DS.Tables[0].Rows[0]["HEndFlag"];
                omodel.HStopflag = (bool)DS.Tables[0].Rows[0]["HStopflag"];
                omodel.HRemark = DS.Tables[0].Rows[0]["HRemark"].ToString().Trim();
                omodel.HBarCode = DS.Tables[0].Rows[0]["HBarCode"].ToString().Trim();

                return true;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
