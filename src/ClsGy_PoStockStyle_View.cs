/*
 * Reads purchase-method records from Gy_PoStockStyle into omodel. GetInfoByID and GetInfoByNumber
 * each run a query, return false when it yields no rows, and otherwise pass the DataSet to
 * GetInfo. GetInfo builds a fresh model from the first row. The constructor sets the table name,
 * the title and the list query in SQLName.
 */
using DBUtility;
using SQLHelper;
using Pub_Class;
using System.Data;
using Model;
using System;

namespace DAL
{
    /// <summary>
    /// 采购方式设置
    /// </summary>
    public class ClsGy_PoStockStyle_View : ClsGy_Base_View
    {
        /// <summary>
        /// Holds the record loaded by the most recent successful GetInfo call. GetInfo replaces it
        /// with a new instance each time.
        /// </summary>
        public Model.ClsGy_PoStockStyle_Model omodel = new ClsGy_PoStockStyle_Model();
        private ClsCN oCn = new ClsCN();   //初始化数据库

        #region 成员方法
        public ClsGy_PoStockStyle_View()
            : base()
        {
            MvarReportTitle = "采购方式设置";
            MvarItemKey = "Gy_PoStockStyle";
            // The list shows only rows with HStopflag=0, ordered by HItemID, with the number and
            // name columns given display aliases.
            SQLName = "Select HItemID,HNumber 采购方式代码,HName 采购方式 from Gy_PoStockStyle where HStopflag=0 Order by HItemID ";
        }
        public void Dispose()
        {
            // Only suppresses finalization; it releases nothing, including the oCn connection.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 从数据库中查找指定内码的数据并保存到Model中
        /// </summary>
        /// <param name="sItemID">内码</param>
        /// <returns></returns>
        public override bool GetInfoByID(long sItemID)
        {
            DataSet oDs;
            try
            {
                // The id is embedded as a quoted literal, e.g. HItemID='7'. No HStopflag filter is
                // applied, so stopped rows are found as well.
                oDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (oDs.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                // Reached only when at least one row exists, which GetInfo needs because it reads
                // Rows[0].
                return GetInfo(oDs);
            }
            catch (Exception oerr)
            {
                throw oerr;
            }
        }


        /// <summary>
        /// 从数据库中查找指定代码的数据并保存到Model中
        /// </summary>
        /// <param name="sNumber">代码</param>
        /// <returns></returns>
        public override bool GetInfoByNumber(string sNumber)
        {
            DataSet oDs;
            try
            {
                // Quotes inside sNumber are doubled before splicing. If several rows share the
                // number, GetInfo uses whichever comes first in the result.
                oDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber == null ? null : sNumber.Replace("'", "''")) + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (oDs.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                return GetInfo(oDs);
            }
            catch (Exception oerr)
            {
                throw oerr;
            }
        }

        /// <summary>
        /// 从数据集中读数据到Model
        /// </summary>
        /// <param name="Ds"></param>
        /// <returns></returns>
        public override bool GetInfo(DataSet Ds)
        {
            try
            {
                // A new model is created first, so no value from an earlier load survives into
                // this one.
                omodel = new ClsGy_PoStockStyle_Model();
                // Each column passes through a ClsPub conversion helper matching the model field's
                // type. A missing column or an empty table throws, and the exception is rethrown.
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
            catch (Exception oerr)
            {
                throw oerr;
            }
        }
        #endregion
    }
}
