/*
 * Reads mould records from the h_v_K3_Mould source. SQLName lists every row ordered by HNumber,
 * with no stop-flag filter. GetInfoByID and GetInfoByNumber fetch one row by ID or number and pass
 * it to GetInfo, which rebuilds omodel from the first row.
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
    public class ClsIF_Mould_View : ClsGy_Base_View
    {
        #region 基础资料

        public ClsK3_Mould_Model omodel = new ClsK3_Mould_Model();
     
        ClsCN oCn = new ClsCN();

        public ClsIF_Mould_View()
        {
            MvarReportTitle = "模具设置";
            MvarItemKey = "h_v_K3_Mould";
            this.SQLName = "Select HItemID,HNumber 模具代码,HName 模具名称 from " + this.MvarItemKey + "  Order by HNumber ";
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
                // The ID is sent as a quoted literal. When no row matches, the method returns
                // false and omodel keeps its previous values.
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
                // Values are converted through the ClsPub helpers rather than Convert, and only
                // ID, number and name are kept.
                omodel = new ClsK3_Mould_Model();
                omodel.HItemID = ClsPub.isLong(DS.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = ClsPub.isStrNull(DS.Tables[0].Rows[0]["HNumber"]);
                omodel.HName = ClsPub.isStrNull(DS.Tables[0].Rows[0]["HName"]);

                return true;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Doubles single quotes for use inside the SQL literal, e.g. A'1 becomes A''1. Null yields
        /// an empty string.
        /// </summary>
        private static string SqlText(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }
        #endregion



    }
}
