/*
 * Reads maintenance item records from the Gy_Maintain table into omodel, looking them up by
 * HItemID or by HNumber. Both lookups return false on an empty result. Otherwise they pass the
 * DataSet to GetInfo, which fills a fresh model from the first row. SQLName is a listing query
 * kept apart from these lookups.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Pub_Class;
namespace DAL
{
    public class ClsGy_Maintain_View : DBUtility.ClsGy_Base_View
    {
        #region 私有变量

        public Model.ClsGy_Maintain_Model omodel = new Model.ClsGy_Maintain_Model();
        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        #endregion

        #region 类的事件
        public ClsGy_Maintain_View()
        {
            MvarReportTitle = "保养项目设置";
            MvarItemKey = "Gy_Maintain";
            // Only active rows (HStopflag=0) are listed, ordered by HItemID, with captions on the
            // number and name columns.
            SQLName = "Select HItemID,HNumber 保养项目代码,HName 保养项目 from Gy_Maintain where HStopflag=0 Order by HItemID ";
        }
        #endregion

        private static string SqlStr(string sValue)
        {
            // Doubles each single quote so the text can be placed between quotes in SQL; null
            // yields an empty string.
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        public void Dispose()
        {
            // Only suppresses finalization; nothing else is released here.
            GC.SuppressFinalize(this);
        }

        public override bool GetInfoByID(long sItemID)
        {
            try
            {
                DataSet DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (DS.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                return this.GetInfo(DS);
            }
            catch (Exception err)
            {
                throw (err);
            }
        }

        public override bool GetInfoByNumber(string sNumber)
        {
            try
            {
                // The number is escaped with SqlStr and must match HNumber exactly.
                DataSet DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + SqlStr(sNumber) + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (DS.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                return this.GetInfo(DS);
            }
            catch (Exception err)
            {
                throw (err);
            }
        }

        public override bool GetInfo(DataSet Ds)
        {
            try
            {
                // The model is rebuilt on each call so nothing from an earlier lookup remains. Ten
                // columns from row 0 are copied, each through a ClsPub conversion helper rather
                // than a direct cast.
                this.omodel = new Model.ClsGy_Maintain_Model();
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
                return true;
            }
            catch (Exception err)
            {
                throw (err);
            }
        }
    }
}
