/*
 * Loads one material record from the h_v_A3_Material view into omodel, looked up either by HItemID
 * or by HNumber. Both lookups run a Select * through oCn and return false when no row comes back.
 * Otherwise they hand the DataSet to GetInfo, which replaces omodel with a fresh model filled from
 * the first row. SQLName lists only rows with HStopflag=0, ordered by number, but neither lookup
 * filters on HStopflag.
 */
using System;
using System.Data;
using Pub_Class;  

namespace DAL
{
    public class ClsA3_Material_View : DBUtility.ClsGy_Base_View
    {

        public Model.ClsA3_Material_Model omodel = new Model.ClsA3_Material_Model();
        SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();

        public ClsA3_Material_View()
        {
            MvarReportTitle = "物料设置";
            MvarItemKey = "h_v_A3_Material";
            SQLName = "Select HItemID,HNumber 物料代码,HName 物料,HModel 规格型号 from h_v_A3_Material where HStopflag=0 Order by HNumber ";
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b; null becomes an empty string.
        /// </summary>
        private static string SqlStr(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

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
                DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                // No match returns false and leaves omodel as it was; only a found row replaces
                // it.
                if (DS.Tables[0].Rows.Count == 0)
                    return false;
                else
                    return GetInfo(DS);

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
        public override bool GetInfo(DataSet DS)
        {
            try
            {
                // A fresh model is built on every call, so no field from an earlier record carries
                // over. Only row 0 is read; callers check the row count first, because an empty
                // table would make Rows[0] throw.
                omodel = new Model.ClsA3_Material_Model(); 
                // Convert.ToInt64 throws on a DBNull ID, while ToString on a DBNull text column
                // below yields an empty string.
                omodel.HItemID = System.Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = DS.Tables[0].Rows[0]["HNumber"].ToString().Trim();
                omodel.HBarCode = DS.Tables[0].Rows[0]["HBarCode"].ToString().Trim();
                omodel.HName = DS.Tables[0].Rows[0]["HName"].ToString().Trim();
                omodel.HModel = DS.Tables[0].Rows[0]["HModel"].ToString().Trim();
                omodel.HStopflag = ClsPub.isBool(DS.Tables[0].Rows[0]["HStopflag"]);
                omodel.HRemark = DS.Tables[0].Rows[0]["HRemark"].ToString().Trim();
                return true;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
