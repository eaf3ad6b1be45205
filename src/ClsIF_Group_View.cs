/*
 * Reads work group records from the h_v_IF_Group source. SQLName lists only rows with HStopflag=0,
 * ordered by HItemID. GetInfoByID and GetInfoByNumber look up a row by ID or number without that
 * filter, so stopped groups can still be loaded. Both pass the result to GetInfo, which rebuilds
 * omodel from the first row.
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
    public class ClsIF_Group_View : ClsGy_Base_View
    {
        #region 基础资料
        public ClsGy_Group_Model omodel = new ClsGy_Group_Model();
        ClsCN oCn = new ClsCN();
        

        public ClsIF_Group_View()
        {
            MvarReportTitle = "班组设置";
            MvarItemKey = "h_v_IF_Group";
            // The list exposes HItemID with the group code and group name under Chinese column
            // aliases.
            this.SQLName = "Select HItemID,HNumber 班组代码,HName 班组 from " + this.MvarItemKey + " where HStopflag=0 Order by HItemID ";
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
                // Returns false when nothing matches, leaving omodel as it was.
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

        /// <summary>
        /// Only ID, number and name are mapped. Convert.ToInt64 throws if HItemID is null, and the
        /// text columns are trimmed.
        /// </summary>
        public override bool GetInfo(DataSet DS)
        {
            try
            {
                omodel = new ClsGy_Group_Model();
                omodel.HItemID = Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = DS.Tables[0].Rows[0]["HNumber"].ToString().Trim();
                omodel.HName = DS.Tables[0].Rows[0]["HName"].ToString().Trim();
                return true;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Escapes single quotes by doubling them and turns null into an empty string.
        /// </summary>
        private static string SqlText(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }
        #endregion




    }
}
