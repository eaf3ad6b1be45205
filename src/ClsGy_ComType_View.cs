/*
 * Loads one company-type record from the Gy_ComType table, either by internal ID or by code, and
 * copies it into the public omodel field. The constructor sets the table key, the report title and
 * a list query that returns only rows with HStopflag=0, ordered by HItemID. GetInfoByID and
 * GetInfoByNumber each run a query and return false when no row comes back. Otherwise they pass
 * the DataSet to GetInfo, so a caller should read omodel only after a true result. Exceptions are
 * rethrown to the caller unchanged.
 */
using System;

namespace DAL
{
    /// <summary>
    /// 公司类型
    /// </summary>
    public class ClsGy_ComType_View : DBUtility.ClsGy_Base_View
    {
        /// <summary>
        /// 公司类型数据模型
        /// </summary>
        public Model.ClsGy_ComType_Model omodel = new Model.ClsGy_ComType_Model();
        /// <summary>
        /// Query helper shared by both lookups. Each lookup runs one statement through it.
        /// </summary>
        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();

        public ClsGy_ComType_View()
        {
            MvarReportTitle = "公司类型设置";
            MvarItemKey = "Gy_ComType";
            // List query for the base view. Columns are aliased to the display captions, and
            // stopped rows are left out.
            SQLName = "Select HItemID,HNumber 公司类型代码,HName 公司类型 from Gy_ComType where HStopflag=0 Order by HItemID ";
        }
        /// <summary>
        /// Only suppresses finalization. Nothing held by this class is released here.
        /// </summary>
        public void Dispose()
        {
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 将内存中的信息刷新到界面
        /// </summary>
        /// <param name="sItemID">类别内码</param>
        /// <returns>刷新成功则返回真，否则返回假</returns>
        public override bool GetInfoByID(long sItemID)
        {
            try
            {
                // The numeric ID is embedded as a quoted literal. For example, 42 gives Where
                // HItemID='42', and the table name comes from MvarItemKey.
                System.Data.DataSet ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref Pub_Class.ClsPub.sExeReturnInfo);
                // With no match, omodel is not replaced, so data from an earlier successful lookup
                // stays in it.
                if (ds.Tables[0].Rows.Count == 0)
                    return false;
                return GetInfo(ds);
            }
            catch (Exception e)
            {
                throw (e);
            }
        }

        /// <summary>
        /// 将内存中的信息刷新到界面
        /// </summary>
        /// <param name="sNumber">类别编码</param>
        /// <returns>刷新成功则返回真，否则返回假</returns>
        public override bool GetInfoByNumber(string sNumber)
        {
            try
            {

                // Single quotes in the code are doubled, so A'1 is sent as A''1. A null code is
                // searched as an empty string.
                System.Data.DataSet ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber == null ? "" : sNumber.Replace("'", "''")) + "'", MvarItemKey, ref Pub_Class.ClsPub.sExeReturnInfo);
                if (ds.Tables[0].Rows.Count == 0)
                    return false;
                return GetInfo(ds);
            }
            catch (Exception e)
            {
                throw (e);
            }
        }

        /// <summary>
        /// 取得公司类型信息
        /// </summary>
        /// <param name="Ds">数据集</param>
        /// <returns>成功返回真，否则返回假</returns>
        public override bool GetInfo(System.Data.DataSet Ds)
        {
            try
            {
                // A new model is created first, so no field carries over from a previous record.
                // Only row 0 is read, and any further rows are ignored.
                omodel = new Model.ClsGy_ComType_Model();
                // Every named column must exist in the result; a missing column makes the row
                // indexer throw, and the exception is rethrown.
                omodel.HItemID = Pub_Class.ClsPub.isLong(Ds.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = Pub_Class.ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HNumber"]);
                omodel.HName = Pub_Class.ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HName"]);
                omodel.HShortNumber = Pub_Class.ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HShortNumber"]);
                omodel.HParentID = Pub_Class.ClsPub.isLong(Ds.Tables[0].Rows[0]["HParentID"]);
                omodel.HLevel = Pub_Class.ClsPub.isLong(Ds.Tables[0].Rows[0]["HLevel"]);
                omodel.HEndFlag = Pub_Class.ClsPub.isBool(Ds.Tables[0].Rows[0]["HEndFlag"]);
                omodel.HStopflag = Pub_Class.ClsPub.isBool(Ds.Tables[0].Rows[0]["HStopflag"]);
                omodel.HRemark = Pub_Class.ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HRemark"]);
                omodel.HHelpCode = Pub_Class.ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HHelpCode"]);
                return true;
            }
            catch (Exception e)
            {
                throw (e);
            }
        }
    }
}
