/*
 * Loads one bank record from Gy_Bank into a model object and provides the title and list query for
 * the bank selection view. GetInfoByID and GetInfoByNumber each run a query against the table
 * named by MvarItemKey. They return false when nothing matches, and otherwise hand the DataSet to
 * GetInfo. GetInfo replaces omodel with a fresh model filled from the first row, so omodel always
 * reflects the latest successful lookup.
 */
using System;
using SQLHelper;
using Pub_Class;
using System.Data;
using Model;
using DBUtility;
namespace DAL
{
	/// <summary>
	/// 文件名:ClsGy_Bank_View
	/// 功能描述:Gy_Bank 银行
	/// </summary>
    public class ClsGy_Bank_View:ClsGy_Base_View
    {
        #region 构造函数
        /// <summary>
        /// 类构造函数，对类中声明的成员进行初始化操作
        /// </summary>
        public ClsGy_Bank_View()
        {
            // The title and item key set here feed the base view; MvarItemKey is also the table
            // name concatenated into every query below.
            MvarReportTitle = "银行设置";
            MvarItemKey = "Gy_Bank";
            // The list query shows only rows with HStopflag=0, exposing HNumber and HName under
            // Chinese display aliases.
            SQLName = "Select HItemID,HNumber 银行代码,HName 银行 from Gy_Bank where HStopflag=0 Order by HItemID ";
        }
        #endregion

        #region Fields成员变量
        SQLHelper.ClsCN oCn = new ClsCN();
        /// <summary>
        /// Holds the most recently loaded bank; a lookup that finds no row returns false and leaves
        /// the previous contents in place.
        /// </summary>
        public Model.ClsGy_Bank_Model omodel = new Model.ClsGy_Bank_Model();
        #endregion

        #region Method
        #region 新增、修改数据方法

        public void Dispose()
        {
            // This only suppresses finalization and releases nothing itself.
            System.GC.SuppressFinalize(this);
        }

        #region 根据ID获得数据实体对象

        public override bool GetInfoByID(long sItemID)
        {
            bool GetInfoByID_ret; 
            DataSet ds;
            try
            {
                // The numeric id is embedded as a quoted literal, for example 15 becomes
                // HItemID='15'.
                ds = this.oCn.RunProcReturn("Select * from " + this.MvarItemKey + " Where HItemID='" + sItemID + "'", this.MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (ds.Tables[0].Rows.Count == 0)
                {
                    GetInfoByID_ret = false;
                    return GetInfoByID_ret;
                }
                // The result is whatever GetInfo returns, and GetInfo reads only row 0 even if
                // several rows match.
                GetInfoByID_ret=GetInfo(ds);
            }
            catch (System.Exception error)
            {
                throw error;
            }
            return GetInfoByID_ret;
        }

        #endregion

        #region 根据Number获得数据实体对象

        public override bool GetInfoByNumber(string sNumber)
        {
            bool GetInfoByNumber_ret=false;
            DataSet ds;
            try
            {
                // Single quotes are doubled so a value like A'B is sent as 'A''B'; a null number
                // becomes '' and matches only empty HNumber values.
                ds = this.oCn.RunProcReturn("Select * from " + this.MvarItemKey +
                    " Where HNumber='" + (sNumber == null ? "" : sNumber.Replace("'", "''")) + "'", this.MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (ds.Tables[0].Rows.Count == 0)
                {
                    GetInfoByNumber_ret = false;
                    return GetInfoByNumber_ret;
                }
                GetInfoByNumber_ret=GetInfo(ds);
            }
            catch (System.Exception error)
            {
                throw error;
            }
            return GetInfoByNumber_ret;
        }

        #endregion

        #region 获得查询对象

        //获取数据方法
        public override bool GetInfo(System.Data.DataSet Ds)
        {
            try
            {
                //清空里面的内容
                this.omodel = new Model.ClsGy_Bank_Model();
                // Each column is read from row 0 through ClsPub converters; a column name missing
                // from the result makes the DataRow indexer throw, which is rethrown.
                this.omodel.HItemID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HItemID"]);
                this.omodel.HNumber = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HNumber"]);
                this.omodel.HName = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HName"]);
                this.omodel.HShortNumber = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HShortNumber"]);
                this.omodel.HParentID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HParentID"]);
                this.omodel.HLevel = ClsPub.isLong(Ds.Tables[0].Rows[0]["HLevel"]);
                this.omodel.HEndFlag = ClsPub.isBool(Ds.Tables[0].Rows[0]["HEndFlag"]);
                this.omodel.HStopflag = ClsPub.isBool(Ds.Tables[0].Rows[0]["HStopflag"]);
                this.omodel.HRemark = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HRemark"]);
                this.omodel.HHelpCode = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HHelpCode"]);
                // HBankNo and HBankNoName are the two fields this view reads beyond the shared set
                // that ClsGy_ComKind_View also loads.
                this.omodel.HBankNo = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HBankNo"]);
                this.omodel.HBankNoName = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HBankNoName"]);
                return true;
            }
            catch (System.Exception error)
            {
                throw error;
            }
        }

        #endregion

        #endregion

        #endregion
    }
}
