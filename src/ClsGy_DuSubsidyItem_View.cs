/*
 * Loads one row of the Gy_DuSubsidyItem table into omodel by HItemID or by HNumber. Each lookup
 * returns false when there are no rows; otherwise it passes the DataSet to GetInfo. GetInfo
 * rebuilds omodel from the first row. It reads the hierarchy columns HParentID, HLevel and
 * HEndFlag, together with column-definition fields such as caption, SQL column name, data type,
 * default value, length and search table. Every value goes through a ClsPub conversion helper
 * instead of a direct cast. SQLName lists rows with HStopflag=0 ordered by HItemID rather than by
 * number.
 */
using System;
using System.Data;
using Pub_Class;

namespace DAL
{
    public class ClsGy_DuSubsidyItem_View : DBUtility.ClsGy_Base_View
    {

        public Model.ClsGy_DuSubsidyItem_Model omodel = new Model.ClsGy_DuSubsidyItem_Model();
        SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();

        public ClsGy_DuSubsidyItem_View()
        {
            this.MvarReportTitle = "扣补资料设置";
            this.MvarItemKey = "Gy_DuSubsidyItem";
            SQLName = "Select HItemID,HNumber 扣补资料代码,HName 扣补资料 from Gy_DuSubsidyItem where HStopflag=0 Order by HItemID ";
        }

        /// <summary>
        /// Doubles single quotes so a value fits inside a quoted SQL literal, e.g. a'b becomes
        /// a''b; null becomes an empty string.
        /// </summary>
        private static string SqlStr(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        /// <summary>
        /// Only suppresses finalization; oCn is not released.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
        public override bool GetInfoByID(Int64 sItemID)
        {
            DataSet DS = new DataSet();
            try
            {
                //通过ItemID查此对象的所有属性
                DS = oCn.RunProcReturn("Select * from " + this.MvarItemKey + " Where HItemID='" + sItemID + "'", this.MvarItemKey, ref ClsPub.sExeReturnInfo);
                // An empty result returns false without touching omodel.
                if (DS.Tables[0].Rows.Count == 0)
                    return false;
                else
                    return this.GetInfo(DS);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public override bool GetInfoByNumber(string sNumber)
        {
            DataSet DS = new DataSet();
            try
            {
                //通过HNumber查此对象的所有属性
                DS = oCn.RunProcReturn("Select * from " + this.MvarItemKey + " Where HNumber='" + SqlStr(sNumber) + "'", this.MvarItemKey, ref ClsPub.sExeReturnInfo);
                // Matching is on the exact HNumber text after quote doubling; zero rows gives
                // false.
                if (DS.Tables[0].Rows.Count == 0)
                    return false;
                else
                    return this.GetInfo(DS);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public override bool GetInfo(DataSet Ds)
        {
            try
            {
                // Each of the twenty-two columns read below must exist in the result, because
                // DataRow's string indexer throws ArgumentException for an unknown column name.
                // The model is rebuilt, so no earlier value survives.
                omodel = new Model.ClsGy_DuSubsidyItem_Model();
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
                omodel.HSno = ClsPub.isLong(Ds.Tables[0].Rows[0]["HSno"]);
                omodel.HType = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HType"]);
                omodel.HCaption = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HCaption"]);
                omodel.HSQLColumnName = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HSQLColumnName"]);
                omodel.HDataType = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HDataType"]);
                omodel.HDefaultValue = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HDefaultValue"]);
                // HLength is read with isInt, while HItemID, HParentID, HLevel and HSno use
                // isLong.
                omodel.HLength = ClsPub.isInt(Ds.Tables[0].Rows[0]["HLength"]);
                omodel.HSys = ClsPub.isBool(Ds.Tables[0].Rows[0]["HSys"]);
                omodel.HSearch = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HSearch"]);
                omodel.HMustSave = ClsPub.isBool(Ds.Tables[0].Rows[0]["HMustSave"]);
                omodel.HSearchTable = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HSearchTable"]);
                omodel.HTable = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HTable"]);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



    }

}
