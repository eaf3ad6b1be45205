/*
 * Reads one service-type record from the Gy_SecType table by HItemID or by HNumber and loads it
 * into omodel. Along with number, name and remark, it loads the hierarchy columns: parent ID,
 * level and end flag. Both lookups build SQL on MvarItemKey and run it through the instance's oCn.
 * They return false when no row comes back and otherwise hand the result to GetInfo. SQLName, set
 * in the constructor, lists active rows ordered by HItemID.
 */
using DBUtility;
using Model;
using Pub_Class;
using SQLHelper;
using System;
using System.Data;
using System.Linq;

namespace DAL
{
    /// <summary>
    /// 服务类型设置
    /// </summary>
    public class ClsGy_SecType_View : ClsGy_Base_View
    {
        public ClsGy_SecType_Model omodel = new ClsGy_SecType_Model();
        private ClsCN oCn = new ClsCN();

        public ClsGy_SecType_View()
        {
            this.MvarReportTitle = "服务类型设置";
            this.MvarItemKey = "Gy_SecType";
            // HStopflag=0 limits the list to active service types; ordering is by HItemID rather
            // than by number.
            this.SQLName = "Select HItemID,HNumber 服务类型代码,HName 服务类型 from Gy_SecType where HStopflag=0 Order by HItemID ";
        }
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Escapes single quotes by doubling them, so it's becomes it''s; null gives an empty
        /// string.
        /// </summary>
        private static string SqlStr(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        public override bool GetInfoByID(long sItemID)
        {
            try
            {
                DataSet Ds;
                string sSql = "Select * from " + MvarItemKey + " Where HItemID='" + sItemID.ToString() + "'";

                Ds = oCn.RunProcReturn(sSql, MvarItemKey, ref ClsPub.sExeReturnInfo);

                // A zero-row result returns false without touching omodel, so the previously
                // loaded record stays in place.
                if (Ds.Tables[0].Rows.Count == 0) { return false; }

                return GetInfo(Ds);
            }
            catch (Exception ex) { throw ex; }

        }
        public override bool GetInfoByNumber(string sNumber)
        {
            try
            {
                DataSet Ds;
                // The number is quoted and escaped through SqlStr; if several rows share it,
                // GetInfo keeps only the first.
                string sSql = "Select * from " + MvarItemKey + " Where HNumber='" + SqlStr(sNumber) + "'";

                Ds = oCn.RunProcReturn(sSql, MvarItemKey, ref ClsPub.sExeReturnInfo);

                if (Ds.Tables[0].Rows.Count == 0) { return false; }

                return GetInfo(Ds);
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// Every column is converted through ClsPub helpers instead of direct casts. The model is
        /// rebuilt from row 0 only, and a column absent from the result makes the DataRow indexer
        /// throw.
        /// </summary>
        public override bool GetInfo(DataSet Ds)
        {
            try
            {
                omodel = new ClsGy_SecType_Model();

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
                throw ex;
            }
        }
    }
}
