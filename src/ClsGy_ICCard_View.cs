/*
 * Reads IC card records from the Gy_ICCard table. SQLName supplies the list of active cards
 * ordered by HItemID. GetInfoByID and GetInfoByNumber fetch a row by internal ID or by card number
 * and hand the result set to GetInfo, which builds a fresh omodel from its first row.
 */
using System;
using System.Linq;
using System.Data;
using SQLHelper;
using Pub_Class;
using Pub_Control;
using DBUtility;
using Model;

namespace DAL
{
    public class ClsGy_ICCard_View : ClsGy_Base_View
    {
        #region 基础资料

        public ClsGy_ICCard_Model omodel = new ClsGy_ICCard_Model();
        ClsCN oCn = new ClsCN();

        public ClsGy_ICCard_View()
        {
            MvarReportTitle = "IC卡管理设置";
            MvarItemKey = "Gy_ICCard";
            // The list shows HItemID plus the card number and card internal code under Chinese
            // column aliases.
            SQLName = "Select HItemID,HCardNo IC卡号,HCardID IC卡内码 from " + this.MvarItemKey + " where HStopflag=0 Order by HItemID ";
        }

        public void Dispose()
        {
            // Only suppresses finalization; nothing else is released here.
            GC.SuppressFinalize(this);
        }
        #endregion

        #region 取物理表数据
        //根据内码得到实体
        public override bool GetInfoByID(long sItemID)
        {
            DataSet DS;
            try
            {
                // The numeric ID is quoted as a string literal and left for the database to
                // compare against HItemID.
                DS = oCn.RunProcReturn("Select * from " + this.MvarItemKey + " Where HItemID='" + sItemID + "'", this.MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (DS.Tables[0].Rows.Count == 0) { return false; }
                return this.GetInfo(DS);
            }
            catch (Exception ex) { throw ex; }

        }
        //根据代码得到实体
        public override bool GetInfoByNumber(string sNumber)
        {
            DataSet DS;
            try
            {
                // Card numbers are matched on HCardNo, with quotes escaped by SqlText.
                DS = oCn.RunProcReturn("Select * from " + this.MvarItemKey + " Where HCardNo='" + SqlText(sNumber) + "'", this.MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (DS.Tables[0].Rows.Count == 0) { return false; }
                return this.GetInfo(DS);
            }
            catch (Exception ex) { throw ex; }

        }

        public override bool GetInfo(DataSet DS)
        {
            try
            {
                omodel = new ClsGy_ICCard_Model();
                // Convert.ToInt64 and Convert.ToDateTime throw on a null column, and the bool cast
                // needs HStopflag to hold a non-null bit value. Every mapped column must therefore
                // be filled, or GetInfo throws.
                omodel.HItemID = Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
                omodel.HCardNo = DS.Tables[0].Rows[0]["HCardNo"].ToString().Trim();
                omodel.HCardID = Convert.ToInt64(DS.Tables[0].Rows[0]["HCardID"]);
                omodel.HEmpID = Convert.ToInt64(DS.Tables[0].Rows[0]["HEmpID"]);
                omodel.HRemark = DS.Tables[0].Rows[0]["HRemark"].ToString().Trim();
                omodel.HMaker = DS.Tables[0].Rows[0]["HMaker"].ToString().Trim();
                omodel.HCardType = DS.Tables[0].Rows[0]["HCardType"].ToString().Trim();
                omodel.HMakeDate = Convert.ToDateTime(DS.Tables[0].Rows[0]["HMakeDate"]);
                omodel.HStopflag = (bool)DS.Tables[0].Rows[0]["HStopflag"];
                omodel.HK3UserID = Convert.ToInt64(DS.Tables[0].Rows[0]["HK3UserID"]);
                return true;
            }
            catch (Exception ex) { throw ex; }
        }

        private static string SqlText(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }
        #endregion



    }
}
