/*
 * Reads one work-type record from Gy_WorkType into omodel, looked up either by HItemID or by
 * HNumber. Both lookups query the table, return false when nothing matches, and otherwise hand the
 * DataSet to GetInfo, which builds a new model from the first row. The constructor also sets
 * SQLName, the list query for the base view. Exceptions from any step are rethrown to the caller.
 */
using System;
using System.Linq;

using DBUtility;
using SQLHelper;
using Pub_Class;
using System.Data;
using Model;

namespace DAL
{
    /// <summary>
    /// 工种根视图
    /// </summary>
    public class ClsGy_WorkType_View : ClsGy_Base_View
    {
        private ClsCN oCn = new ClsCN();
        public Model.ClsGy_WorkType_Model omodel = new ClsGy_WorkType_Model();
        public ClsGy_WorkType_View()
            : base()
        {
            MvarReportTitle = "工种设置";
            MvarItemKey = "Gy_WorkType";

            // List query for the base view: only rows with HStopflag=0, sorted by HItemID, with
            // display aliases on the number and name columns.
            SQLName = "Select HItemID,HNumber 工种代码,HName 工种 from " + MvarItemKey +
                " where HStopflag=0 Order by HItemID ";
        }

        /// <summary>
        /// 释放对象资源
        /// </summary>
        public void Dispose()
        {
            // Only suppresses finalization; nothing is released here.
            GC.SuppressFinalize(this);
        }

        public override bool GetInfoByID(long sItemID)
        {
            DataSet oDs;
            try
            {
                // The numeric ID is written as a quoted literal, for example HItemID='42'.
                // Execution info lands in the static ClsPub.sExeReturnInfo, which every caller
                // shares.
                oDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID" +
                    "='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (oDs.Tables[0].Rows.Count == 0) return false;
                return GetInfo(oDs);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public override bool GetInfoByNumber(string sNumber)
        {
            DataSet oDs;
            try
            {
                // A null number becomes an empty string and each single quote is doubled, so A'1
                // is sent as HNumber='A''1'.
                oDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber" +
                    "='" + (sNumber ?? "").Replace("'", "''") + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (oDs.Tables[0].Rows.Count == 0) return false;
                return GetInfo(oDs);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据数据集，获取工种信息
        /// </summary>
        /// <param name="Ds"></param>
        /// <returns></returns>
        public override bool GetInfo(DataSet Ds)
        {
            try
            {
                // A fresh model on each call keeps values of the previously loaded record from
                // surviving.
                omodel = new ClsGy_WorkType_Model();
                // Only row 0 is read; if several rows match, whichever the database returns first
                // wins.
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
                omodel.HPayMoney = ClsPub.isSingle(Ds.Tables[0].Rows[0]["HPayMoney"]);

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
