/*
 * Reads K3 user records from the h_v_K3_User source. SQLName lists number and name ordered by
 * HNumber, and SQLList selects every column without a filter. GetInfoByID and GetInfoByNumber
 * fetch one row by ID or number and hand it to GetInfo, which rebuilds omodel from the first row.
 */
using System;
using System.Linq;
using System.Data;
using SQLHelper;//数据访问
using Pub_Class;

using Pub_Control;
using DBUtility;
using Model;

namespace DAL
{
    public class ClsK3_User_View : ClsGy_Base_View
    {
        #region 基础资料

        public ClsK3_User_Model omodel = new ClsK3_User_Model();
     
        ClsCN oCn = new ClsCN();

        public ClsK3_User_View()
        {
            MvarReportTitle = "K3用户设置";
            MvarItemKey = "h_v_K3_User";
            // HNumber is shown under the alias 职位 and HName under K3用户.
            this.SQLName = "Select HItemID,HNumber 职位,HName K3用户 from "+ this.MvarItemKey +"  Order by HNumber ";
            this.SQLList = "Select * from " + this.MvarItemKey + " " ;
        }

        public void Dispose()
        {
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
                // Returns false when no row matches, leaving the previous omodel in place.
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
                // Number lookups escape the input through SqlText before matching HNumber.
                DS = oCn.RunProcReturn("Select * from " + this.MvarItemKey + " Where HNumber='" + SqlText(sNumber) + "'", this.MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (DS.Tables[0].Rows.Count == 0) { return false; }
                return this.GetInfo(DS);
            }
            catch (Exception ex) { throw ex; }

        }

        public override bool GetInfo(DataSet DS)
        {
            try
            {
                // A new model is built on each call. Convert.ToInt64 throws if HItemID is null,
                // while the text columns become trimmed strings.
                omodel = new ClsK3_User_Model();
                omodel.HItemID = Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = DS.Tables[0].Rows[0]["HNumber"].ToString().Trim();
                omodel.HName = DS.Tables[0].Rows[0]["HName"].ToString().Trim();

                return true;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Escapes quotes by doubling them. Null becomes an empty string.
        /// </summary>
        private static string SqlText(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }
        #endregion



    }
}
