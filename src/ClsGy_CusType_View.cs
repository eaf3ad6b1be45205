/*
 * Loads customer-category rows from Gy_CusType into omodel and sets the list query for the
 * inherited view. GetInfoByID and GetInfoByNumber each fetch matching rows and pass the DataSet to
 * GetInfo when at least one row exists. GetInfo then replaces omodel with a new instance filled
 * from the first row. Both lookups return false when nothing matches and rethrow any exception.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using Pub_Class;
using DBUtility;
using Model;

namespace DAL
{
    public class ClsGy_CusType_View : ClsGy_Base_View
    {
        public Model.ClsGy_CusType_Model omodel = new Model.ClsGy_CusType_Model();
        SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();

        public ClsGy_CusType_View()
        {
            MvarReportTitle = "客户分类设置";
            MvarItemKey = "Gy_CusType";
            // The list shows only rows with HStopflag=0, ordered by HItemID, and uses Chinese
            // captions as column aliases.
            SQLName = "Select HItemID,HNumber 客户分类代码,HName 客户分类 from Gy_CusType " +
              "where HStopflag=0 " +
              "Order by HItemID ";
        }

        /// <summary>
        /// Only suppresses finalization; this method releases nothing else.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Doubles single quotes so the code fits inside the quoted literal; a null value
        /// concatenates as an empty string.
        /// </summary>
        private static string SqlStr(string sValue)
        {
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        /// <summary>
        /// 根据iD得到相关信息
        /// </summary>
        #region //根据iD得到相关信息
        public override bool GetInfoByID(long sItemID)
        {
            try
            {
                DataSet ds;
                // The numeric ID is placed inside quotes, so the database compares that string
                // literal with HItemID.
                ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);

                if (ds.Tables[0].Rows.Count == 0)
                    return false;

                return GetInfo(ds);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
        #endregion

        /// <summary>
        /// 根据代码得到相关信息
        /// </summary>
        #region //根据代码得到相关信息
        public override bool GetInfoByNumber(string sNumber)
        {
            try
            {
                DataSet ds;
                // Unlike the list query, this lookup has no HStopflag filter, so it finds stopped
                // rows too.
                ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + SqlStr(sNumber) + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);

                if (ds.Tables[0].Rows.Count == 0)
                    return false;

                return GetInfo(ds);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
        #endregion

        /// <summary>
        /// 将数据集赋值到模型中
        /// </summary>
        /// <param name="ds">数据集</param>
        #region //将数据集赋值到模型中

        public override bool GetInfo(DataSet Ds)
        {
            try
            {


                // A fresh model is built on each call, so no field from an earlier lookup carries
                // over.
                omodel = new Model.ClsGy_CusType_Model();
                // Values are converted through ClsPub helpers, and only row 0 is read even when
                // more rows came back.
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
                return true;
            }
            catch (Exception ex)
            {
                throw (ex);
            }

        }
        #endregion
    }
}
