/*
 * Loads one record of the h_v_K3_StockPlaceWeight view into omodel, looked up by item ID or by
 * number. Each lookup returns false when nothing matches. Otherwise it passes the DataSet to
 * GetInfo, which fills a new model from the four columns of the first row. SQLName lists rows with
 * HStopflag 0, ordered by HItemID.
 */
using System;

using System.Data;
using SQLHelper;
using Pub_Class;
using DBUtility;
using Model;


namespace DAL
{
    public class ClsK3_StockPlaceWeight_View :ClsGy_Base_View 
    {
        private ClsCN oCn = new ClsCN();

        public Model.ClsK3_StockPlaceWeight_Model omodel = new  ClsK3_StockPlaceWeight_Model();

        public ClsK3_StockPlaceWeight_View()
        {
            MvarReportTitle = "等量分类设置";
            MvarItemKey = "h_v_K3_StockPlaceWeight";
            SQLName = "Select HItemID,HNumber 等量分类代码,HName 等量分类 from h_v_K3_StockPlaceWeight where HStopflag=0 Order by HItemID ";
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
        
        public override  bool GetInfoByID(Int64 sItemID)
        {
            try
            {
                // HItemID is matched against the quoted text of the ID; for example, 7 is sent as
                // '7'.
                DataSet Ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                else
                {
                    return GetInfo(Ds);
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        public override bool GetInfoByNumber(string sNumber)
        {
            try
            {
                // A null number looks for an empty HNumber, and doubled quotes keep a value such
                // as X'Y inside the string literal.
                DataSet Ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber == null ? "" : sNumber.Replace("'", "''")) + "'" , MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                else
                {
                    return GetInfo(Ds);
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        public override bool GetInfo(DataSet Ds)
        {
            try
            {
                // The model is replaced rather than updated, so nothing from an earlier lookup
                // remains. Rows after the first are ignored.
                omodel = new ClsK3_StockPlaceWeight_Model();
                omodel.HItemID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HNumber"]);
                omodel.HName = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HName"]);
                omodel.HStopflag = ClsPub.isBool(Ds.Tables[0].Rows[0]["HStopflag"]);
                return true; 
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        
    }
}
