/*
 * Looks up abnormal work price items in Gy_ErrWorkPrice. The constructor sets the table key and a
 * listing query for items that are not stopped. GetInfoByID and GetInfoByNumber query the table
 * and return false when no row matches. Otherwise they call GetInfo, which builds a new omodel
 * from the first row, including the HPayMoney amount. GetInfo reads most columns with Convert and
 * direct casts rather than the ClsPub helpers.
 */
using System;
using System.Data;
using Model;
using SQLHelper;
using Pub_Class;

namespace DAL
{
    public class ClsGy_ErrWorkPrice_View:DBUtility.ClsGy_Base_View
    {
        #region 字段构造
        public Model.ClsGy_ErrWorkPrice_Model omodel = new Model.ClsGy_ErrWorkPrice_Model();
        private ClsCN oCn = new ClsCN();
        public ClsGy_ErrWorkPrice_View()
        {
            MvarReportTitle = "异常工价设置";
            MvarItemKey = "Gy_ErrWorkPrice";
            // Stopped items are left out of the list, but the ID and number lookups do not check
            // HStopflag.
            SQLName = "Select HItemID,HNumber 异常工价代码,HName 异常工价项目 from Gy_ErrWorkPrice where HStopflag=0 Order by HItemID ";
        }
        #endregion

        public void Dispose()
        {
            // This only suppresses finalization; nothing is released.
            GC.SuppressFinalize(this);
        }

        public override Boolean GetInfoByID(Int64 sItemID)
        {
            DataSet ds;
            Boolean bReturn = false;

            try
            {
                // The ID is placed inside quotes, so 8 becomes "Where HItemID='8'".
                ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (ds.Tables[0].Rows.Count == 0)
                {
                    //不存在
                    return bReturn = false;
                }
                bReturn = GetInfo(ds);
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return bReturn;
        }

        public override Boolean GetInfoByNumber(String sNumber)
        {
            DataSet ds;
            Boolean bReturn = false;

            try
            {
                // A null number is replaced by an empty string, and a quote is doubled, so A'B
                // becomes 'A''B'.
                ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber ?? "").Replace("'", "''") + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (ds.Tables[0].Rows.Count == 0)
                {
                    //不存在
                    return bReturn = false;
                }
                bReturn = GetInfo(ds);
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return bReturn;
        }

        public override Boolean GetInfo(DataSet DS)
        {
            try
            {
                omodel = new Model.ClsGy_ErrWorkPrice_Model();

                // Convert.ToInt64 and the Boolean casts below throw InvalidCastException on a NULL
                // column, and the catch rethrows it. The text columns use ToString().Trim(), which
                // turns NULL into an empty string.
                omodel.HItemID   = Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber   = DS.Tables[0].Rows[0]["HNumber"].ToString().Trim();
                omodel.HName     = DS.Tables[0].Rows[0]["HName"].ToString().Trim();
                omodel.HHelpCode = DS.Tables[0].Rows[0]["HHelpCode"].ToString().Trim();
                omodel.HShortNumber = DS.Tables[0].Rows[0]["HShortNumber"].ToString().Trim();

                // HPayMoney is the one column here that is read through a ClsPub helper.
                omodel.HPayMoney = ClsPub.isSingle(DS.Tables[0].Rows[0]["HPayMoney"]);

                omodel.HParentID = Convert.ToInt64(DS.Tables[0].Rows[0]["HParentID"]);
                omodel.HLevel = Convert.ToInt64(DS.Tables[0].Rows[0]["HLevel"]);
                omodel.HEndFlag = (Boolean)(DS.Tables[0].Rows[0]["HEndFlag"]);
                omodel.HStopflag = (Boolean)(DS.Tables[0].Rows[0]["HStopflag"]);
                omodel.HRemark = DS.Tables[0].Rows[0]["HRemark"].ToString().Trim();
                return true;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
    }
}
