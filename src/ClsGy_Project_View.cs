/*
 * Loads one Gy_Project row by ID or by number into omodel, which callers read after a true result.
 * Both lookups build a SELECT * and return false on an empty result. Otherwise they pass the data
 * set to GetInfo, which replaces omodel and copies row 0. Besides the shared coding columns, each
 * row carries customer, department and employee IDs.
 */
using System;
using System.Data;
using Model;
using SQLHelper;
using Pub_Class;
using System.Windows.Forms;
using DBUtility;

namespace DAL
{
    /// <summary>
    /// 项目工程的查看操作类
    /// </summary>
    public class ClsGy_Project_View : ClsGy_Base_View
    {
        /// <summary>
        /// Keeps its previous contents when a lookup returns false, since GetInfo is then not
        /// called.
        /// </summary>
        public ClsGy_Project_Model omodel = new ClsGy_Project_Model();

        private ClsCN oCn = new ClsCN();

        /// <summary>
        /// 初始化
        /// </summary>
        public ClsGy_Project_View()
            : base()
        {
            MvarReportTitle = "项目工程设置";
            MvarItemKey = "Gy_Project";
            // List query kept on the base class: active rows only (HStopflag=0), ordered by
            // HItemID, with code and name given display aliases.
            SQLName = "Select HItemID,HNumber 项目工程代码,HName 项目工程 from Gy_Project where HStopflag=0 Order by HItemID ";
        }

        private static string SqlText(string sValue)
        {
            // Doubles each single quote so the value fits in a quoted literal, e.g. x'y becomes
            // x''y; null becomes an empty string.
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose() { GC.SuppressFinalize(this); }

        /// <summary>
        /// 根据级ID获得完整信息
        /// </summary>
        /// <param name="sItemID"></param>
        /// <returns></returns>
        public override bool GetInfoByID(Int64 sItemID)
        {
            DataSet Ds;
            bool aValue;
            try
            {
                Ds = this.oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                // No rows means false; Tables[0] is assumed present in the returned set.
                if (Ds.Tables[0].Rows.Count == 0) { return false; }
                aValue = this.GetInfo(Ds);
                return aValue;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 根据级代码获得完整信息
        /// </summary>
        /// <param name="sNumber"></param>
        /// <returns></returns>
        public override bool GetInfoByNumber(string sNumber)
        {
            DataSet Ds;
            bool aValue;
            try
            {
                // HStopflag is not filtered here, so stopped rows are still found; duplicate
                // numbers resolve to the first row returned.
                Ds = this.oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + SqlText(sNumber) + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count == 0) { return false; }
                aValue = this.GetInfo(Ds);
                return aValue;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 根据数据集获得基相关要本信息
        /// </summary>
        /// <param name="Ds"></param>
        /// <returns></returns>
        public override bool GetInfo(DataSet Ds)
        {
            try
            {
                // Replacing the model first means no field from an earlier load survives; any
                // column missing from the row makes the indexer throw.
                omodel = new ClsGy_Project_Model();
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
                // HCusID, HDeptID and HEmpID are loaded as long IDs only; the related rows are not
                // read.
                omodel.HCusID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HCusID"]);
                omodel.HDeptID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HDeptID"]);
                omodel.HEmpID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HEmpID"]);
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
