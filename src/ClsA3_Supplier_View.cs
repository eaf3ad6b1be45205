/*
 * Loads one supplier record from the h_v_A3_Supplier view into omodel by HItemID or by HNumber.
 * Each lookup queries through oCn and returns false when there are no rows; otherwise it passes
 * the DataSet to GetInfo, which rebuilds omodel from the first row. SQLName is set to an empty
 * string here, while the other views in this document give a list query.
 */
using System;
using System.Data;
using Pub_Class;
using DBUtility;

namespace DAL
{
    public class ClsA3_Supplier_View : DBUtility.ClsGy_Base_View
    {

        public Model.ClsA3_Supplier_Model omodel = new Model.ClsA3_Supplier_Model();
        SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();

        public ClsA3_Supplier_View()
        {
            this.MvarReportTitle = "供应商设置";
            this.MvarItemKey = "h_v_A3_Supplier";
            SQLName = "";
        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal, e.g. a'b becomes a''b; null
        /// gives an empty string.
        /// </summary>
        private static string SqlStr(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        /// <summary>
        /// Only suppresses finalization; neither oCn nor any DataSet is released here.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
        public override bool GetInfoByID(Int64 sItemID)
        {
            DataSet DS = new DataSet();
            // The ID is written inside quotes, e.g. HItemID='42', so the match relies on the
            // database converting that text to the column's type.
            try
            {
                //通过ItemID查此对象的所有属性
                DS = oCn.RunProcReturn("Select * from " + this.MvarItemKey + " Where HItemID='" + sItemID + "'", this.MvarItemKey, ref ClsPub.sExeReturnInfo);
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
                // A new model replaces the old one, so fields from a prior lookup are dropped.
                // Unlike the material view, no HModel column is read. Only row 0 is used.
                omodel = new Model.ClsA3_Supplier_Model();
                omodel.HItemID = System.Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = DS.Tables[0].Rows[0]["HNumber"].ToString().Trim();
                omodel.HBarCode = DS.Tables[0].Rows[0]["HBarCode"].ToString().Trim();
                omodel.HName = DS.Tables[0].Rows[0]["HName"].ToString().Trim();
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
