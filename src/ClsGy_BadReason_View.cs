/*
 * Loads one bad-reason record from the Gy_BadReason table into the public omodel field, looked up
 * either by internal ID or by code. GetInfoByID and GetInfoByNumber each query the table named by
 * MvarItemKey, return false when no row matches, and otherwise hand the DataSet to GetInfo, which
 * copies the first row's columns into a fresh model. The constructor sets the table key, report
 * title and list query inherited from ClsGy_Base_View, and the lookups depend on that key.
 * Exceptions from the query or the column reads are caught and rethrown.
 */
using System;
using System.Data;

using SQLHelper;
using Model;
using Pub_Class;

namespace DAL
{
    /// <summary>
    /// 文件名：ClsGy_BadReason_View.cs
    /// 创建日期：2007-7-7 20:25:35
    /// 功能：不良原因表-指针对象
    /// 修改说明：
    /// 修改日期：2008-11-23
    /// 修改原因：修改构造和析构
    /// </summary>
    public class ClsGy_BadReason_View : DBUtility.ClsGy_Base_View
    {

        #region 变量
        //清空Model
        public Model.ClsGy_BadReason_Model omodel = new Model.ClsGy_BadReason_Model();
        /// <summary>
        /// Every query in this class goes through this helper, and each view instance creates its
        /// own.
        /// </summary>
        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        #endregion
        #region 初始化



        public ClsGy_BadReason_View()
        {
            MvarReportTitle = "不良原因设置";
            MvarItemKey = "Gy_BadReason";
            // The list query returns only rows with HStopflag=0, ordered by HItemID, with the
            // captions as column aliases.
            SQLName = "Select HItemID,HNumber 不良原因代码,HName 不良原因 from Gy_BadReason where HStopflag=0 Order by HItemID ";
        }
        ///析构函数
        public void Dispose()
        {
            System.GC.SuppressFinalize(this);
        }
        #endregion
        #region 通过流水号读取

        /// <summary>
        /// 通过流水号读取
        /// </summary>
        /// <param name="sItemID"></param>
        /// <returns></returns>
        public override bool GetInfoByID(Int64 sItemID)
        {
            System.Data.DataSet OutDS;
            try
            {
                // The ID is written inside quotes, so sItemID 12 gives the filter HItemID='12'.
                // The call also reports through the shared ClsPub.sExeReturnInfo.
                OutDS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey,ref ClsPub.sExeReturnInfo);
                // When no row matches, omodel is left as it was and still holds whatever was
                // loaded last.
                if (OutDS.Tables[0].Rows.Count == 0) return false;
                return GetInfo(OutDS);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }

        }
        #endregion
        #region 通过编码读取

        /// <summary>
        /// 通过编码读取
        /// </summary>
        /// <param name="sNumber"></param>
        /// <returns></returns>
        public override bool GetInfoByNumber(string sNumber)
        {
            System.Data.DataSet OutDS;
            try
            {
                // A null code is treated as empty, and each apostrophe is doubled, so the code A'1
                // becomes the literal 'A''1'.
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

        /// <summary>
        /// 根据返回的DATASET返回
        /// </summary>
        /// <param name="Ds"></param>
        /// <returns></returns>
        public override bool GetInfo(System.Data.DataSet Ds)
        {
            try
            {
                // A new model is created before filling, so values from an earlier load never
                // carry over. Only Rows[0] is read: with duplicate matches the first row wins, and
                // an empty table throws at the first column read.
                omodel = new Model.ClsGy_BadReason_Model();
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
                omodel.HDeptID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HDeptID"]);
                omodel.HDeptNumber = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HDeptNumber"]);
                omodel.HProcID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HProcID"]);
                omodel.HBarCode = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HBarCode"]);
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
