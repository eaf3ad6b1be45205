/*
 * Loads one company-nature record from Gy_ComKind into omodel and supplies the title and list
 * query for its selection view. Lookups by HItemID or by HNumber return false when no row matches.
 * Otherwise they delegate to GetInfo, which rebuilds omodel from the first returned row. The shape
 * matches the bank view, except that this view reads no bank-number columns.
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
    /// 文件名:ClsGy_ComKind_View
    /// 功能描述:Gy_ComKind 公司性质
    /// </summary>
    public class ClsGy_ComKind_View :ClsGy_Base_View
    {
        SQLHelper.ClsCN oCn = new ClsCN();
        /// <summary>
        /// Replaced wholesale on each successful GetInfo, so callers should read it only after a
        /// lookup returned true.
        /// </summary>
        public Model.ClsGy_ComKind_Model omodel = new Model.ClsGy_ComKind_Model();

        public ClsGy_ComKind_View()
        {
            MvarReportTitle = "公司性质设置";
            MvarItemKey = "Gy_ComKind";
            // Only non-stopped rows appear in the list, ordered by HItemID.
            SQLName = "Select HItemID,HNumber 公司性质代码,HName 公司性质 from Gy_ComKind where HStopflag=0 Order by HItemID ";
        }

        public void Dispose()
        {
            // Suppressing finalization is the only effect; nothing is closed or freed here.
            System.GC.SuppressFinalize(this);
        }

        public override bool GetInfoByID(long sItemID)
        {
            bool GetInfoByID_ret;
            DataSet ds;
            try
            {
                // The table name comes from MvarItemKey, and the long id is written as a quoted
                // literal such as '7'.
                ds = this.oCn.RunProcReturn("Select * from " + this.MvarItemKey + " Where HItemID='" + sItemID + "'", this.MvarItemKey, ref ClsPub.sExeReturnInfo);
                // An empty result returns false before GetInfo runs, so omodel keeps its prior
                // values.
                if (ds.Tables[0].Rows.Count == 0)
                {
                    GetInfoByID_ret = false;
                    return GetInfoByID_ret;
                }
                GetInfoByID_ret = GetInfo(ds);
            }
            catch (System.Exception error)
            {
                throw error;
            }
            return GetInfoByID_ret;
        }

        public override bool GetInfoByNumber(string sNumber)
        {
            bool GetInfoByNumber_ret = false;
            DataSet ds;
            try
            {
                // Quotes in the number are doubled, and a null number becomes an empty string
                // literal.
                ds = this.oCn.RunProcReturn("Select * from " + this.MvarItemKey +
                    " Where HNumber='" + (sNumber == null ? "" : sNumber.Replace("'", "''")) + "'", this.MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (ds.Tables[0].Rows.Count == 0)
                {
                    GetInfoByNumber_ret = false;
                    return GetInfoByNumber_ret;
                }
                GetInfoByNumber_ret = GetInfo(ds);
            }
            catch (System.Exception error)
            {
                throw error;
            }
            return GetInfoByNumber_ret;
        }

        public override bool GetInfo(System.Data.DataSet Ds)
        {
            try
            {
                //清空里面的内容
                this.omodel = new Model.ClsGy_ComKind_Model();
                // Only row 0 is mapped; the ClsPub helpers convert the raw column values into the
                // model's long, string and bool fields.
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
                // There is no early false return here, so reaching this line with all columns
                // present always yields true.
                return true;
            }
            catch (System.Exception error)
            {
                throw error;
            }
        }
    }
}
