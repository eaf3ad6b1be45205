/*
 * Reads one Gy_SettleStyle record into the public omodel, looked up by HItemID or by HNumber. Each
 * lookup returns false when the query finds no row. Otherwise it passes the DataSet to GetInfo,
 * which fills a fresh model from the first row. Every column goes through a ClsPub conversion
 * helper instead of a direct cast. SQLName lists the non-stopped settlement styles ordered by
 * HItemID, with display headings for code and name.
 */
using System;
using SQLHelper;
using DBUtility;
using Model;
using Pub_Class;
using System.Data;

/*---------------------------------------------------------
 * 功能：结算方式设置视图
 * ************************************************************/

namespace DAL
{
    public class ClsGy_SettleStyle_View : ClsGy_Base_View
    {
        ClsCN oCn = new ClsCN();
        public ClsGy_SettleStyle_Model omodel = new ClsGy_SettleStyle_Model();
        public ClsGy_SettleStyle_View()   //构造函数
        {
            MvarReportTitle = "结算方式设置";
            MvarItemKey = "Gy_SettleStyle";
            SQLName = "Select HItemID,HNumber 结算方式代码,HName 结算方式 from Gy_SettleStyle where HStopflag=0 Order by HItemID ";
        }

        /// <summary>
        /// Only suppresses finalization. oCn and omodel are not touched.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// 用记录的ID读出记录的有关信息
        /// </summary>
        /// <param name="sItemID">记录的主键值</param>
        /// <returns>返回真时表示记录存在</returns>
        public override bool GetInfoByID(long sItemID)
        {
            try
            {
                // The ID is embedded as a quoted literal, e.g. HItemID='8'.
                DataSet DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                // GetInfo reads Rows[0] directly, so this check must come first.
                if (DS.Tables[0].Rows.Count == 0) return false;
                return GetInfo(DS);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 用记录的代码读出记录的有关信息
        /// </summary>
        /// <param name="sNumber">记录的代码</param>
        /// <returns>返回真时表示记录存在</returns>
        public override bool GetInfoByNumber(string sNumber)
        {
            try
            {
                // Quotes are doubled before the number is embedded, and a null number gives
                // HNumber=''. With duplicates, only the first row returned is used.
                DataSet DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber == null ? null : sNumber.Replace("'", "''")) + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (DS.Tables[0].Rows.Count == 0) return false;
                return GetInfo(DS);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 把读出记录的有关信息写到对象中
        /// </summary>
        /// <param name="Ds">读出记录的DataSet对象</param>
        /// <returns>返回真时表示读出记录存在</returns>
        public override bool GetInfo(DataSet Ds)
        {
            try
            {
                // A fresh model is created so that no field from a previous read carries over.
                omodel = new ClsGy_SettleStyle_Model();
                // ClsPub.isLong, isStrNull and isBool do every conversion, so how NULL columns are
                // handled is decided by those helpers. An exception is rethrown to the caller.
                omodel.HItemID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HNumber"]);
                omodel.HName = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HName"]);                
                omodel.HShortNumber = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HShortNumber"]);
                omodel.HParentID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HParentID"]);
                omodel.HLevel = ClsPub.isLong(Ds.Tables[0].Rows[0]["HLevel"]);
                omodel.HEndFlag = ClsPub.isBool(Ds.Tables[0].Rows[0]["HEndFlag"]);
                omodel.HStopflag = ClsPub.isBool(Ds.Tables[0].Rows[0]["HStopflag"]);
                omodel.HRemark = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HRemark"]);
                omodel.HHelpCode=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HHelpCode"]);
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
