/*
 * Looks up mould storage locations in the h_v_IF_MouldStock view and copies one row into omodel.
 * GetInfoByID and GetInfoByNumber each run a single query against the view. Each returns false
 * when nothing matches; otherwise it hands the DataSet to GetInfo, which fills a fresh model from
 * the first row.
 */
using System;
using System.Data;
using SQLHelper;
using Pub_Class;
using DBUtility;
using Model;


namespace DAL
{
    public class ClsIF_MouldStock_View : ClsGy_Base_View
    {
        private ClsCN oCn = new ClsCN();
        public ClsGy_MouldStock_Model omodel = new ClsGy_MouldStock_Model();

        #region 构造及释放函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ClsIF_MouldStock_View()
        {
            MvarReportTitle = "仓库设置";
            MvarItemKey = "h_v_IF_MouldStock";
            // The browse query lists only rows with HStopflag=0, ordered by HItemID, and gives the
            // code and name columns display aliases.
            SQLName = "Select HItemID,HNumber 模具仓位代码,HName 模具仓位名称 from h_v_IF_MouldStock where HStopflag=0 Order by HItemID ";
        }
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        #endregion

        public override bool GetInfoByID(Int64 sItemID)
        {
            try
            {
                DataSet Ds;
                Ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count == 0) return false;
                return GetInfo(Ds);
            }
            catch (Exception Err)
            {
                throw Err;
            }
        }

        public override bool GetInfoByNumber(string sNumber)
        {
            try
            {
                DataSet Ds;
                // A null number is searched as an empty string, and single quotes are doubled
                // before the value is placed in the SQL.
                Ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber ?? "").Replace("'", "''") + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count == 0) return false;
                return GetInfo(Ds);
            }
            catch (Exception Err)
            {
                throw Err;
            }
        }

        /// <summary>
        /// 提取信息
        /// </summary>
        public override bool GetInfo(DataSet Ds)
        {
            try
            {
                // A new model replaces the old one, so no field from an earlier lookup survives.
                // If several rows match, only the first is read.
                omodel = new ClsGy_MouldStock_Model();
                omodel.HItemID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HNumber"]);
                omodel.HName = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HName"]);
                return (true);
            }
            catch (Exception Err)
            {
                throw Err;
            }
        }
    }
}
