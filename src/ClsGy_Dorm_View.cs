/*
 * Loads a dormitory record from the Gy_Dorm table into the public omodel field, looked up by
 * internal ID or by code. The constructor sets the table key, the title and a list query showing
 * only rows with HStopflag=0, ordered by HItemID. GetInfoByID and GetInfoByNumber return false for
 * an empty result and otherwise hand the DataSet to GetInfo. GetInfo copies the first row into a
 * new model, including the HQty value that this table adds to the common columns. Any exception is
 * passed back to the caller.
 */
using System;
namespace DAL
{
    /// <summary>
    /// 宿舍设置
    /// </summary>
    public class ClsGy_Dorm_View : DBUtility.ClsGy_Base_View
    {
        /// <summary>
        /// 宿舍数据模型
        /// </summary>
        public Model.ClsGy_Dorm_Model omodel = new Model.ClsGy_Dorm_Model();
        /// <summary>
        /// Query helper through which both lookups run their SELECT statements.
        /// </summary>
        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();

        public ClsGy_Dorm_View()
        {
            MvarReportTitle = "宿舍设置";
            MvarItemKey = "Gy_Dorm";
            // Supplies the base view's list, with columns aliased to captions and stopped rows
            // filtered out.
            SQLName = "Select HItemID,HNumber 宿舍代码,HName 宿舍 from Gy_Dorm where HStopflag=0 Order by HItemID ";
        }
        /// <summary>
        /// Suppresses finalization and does nothing else.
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
                // The long ID is placed inside quotes in the WHERE clause. For example, 15 gives
                // Where HItemID='15'.
                System.Data.DataSet ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref Pub_Class.ClsPub.sExeReturnInfo);
                // A miss returns false and keeps the previously loaded omodel.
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

                // Quotes in the code are doubled before concatenation, so B'2 is sent as B''2. A
                // null code becomes an empty-string search.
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
        /// 取得宿舍信息
        /// </summary>
        /// <param name="Ds">数据集</param>
        /// <returns>成功返回真，否则返回假</returns>
        public override bool GetInfo(System.Data.DataSet Ds)
        {
            try
            {
                // A new model is created so that nothing from an earlier record survives. Only row
                // 0 is copied.
                omodel = new Model.ClsGy_Dorm_Model();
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
                // HQty is read with the same long conversion as the ID fields. A missing HQty
                // column makes the indexer throw.
                omodel.HQty = Pub_Class.ClsPub.isLong(Ds.Tables[0].Rows[0]["HQty"]);
                return true;
            }
            catch (Exception e)
            {
                throw (e);
            }
        }
    }
}
