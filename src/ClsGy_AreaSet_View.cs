/*
 * Loads one area record from Gy_AreaSet into omodel, looked up either by item ID or by number.
 * Both lookups run a Select * query and return false when no row matches. Otherwise they pass the
 * DataSet to GetInfo, which copies the first row's columns into a new model. SQLName lists only
 * the rows whose HStopflag is 0, ordered by HItemID.
 */
using System;

using System.Data;
using SQLHelper;
using Pub_Class;
using DBUtility;
using Model;


namespace DAL
{
    public class ClsGy_AreaSet_View :ClsGy_Base_View 
    {
        private ClsCN oCn = new ClsCN();

        /// <summary>
        /// Holds the record from the last lookup. GetInfo replaces it, so callers read it only
        /// after a lookup has returned true.
        /// </summary>
        public Model.ClsGy_AreaSet_Model omodel = new ClsGy_AreaSet_Model();

        public ClsGy_AreaSet_View()
        {
            MvarReportTitle = "地区设置";
            MvarItemKey = "Gy_AreaSet";
            SQLName = "Select HItemID,HNumber 地区代码,HName 地区 from Gy_AreaSet where HStopflag=0 Order by HItemID ";
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
        
        public override  bool GetInfoByID(Int64 sItemID)
        {
            try
            {
                // The ID is written inside quotes, so HItemID is compared with the text form of
                // the number; for example, 42 is sent as '42'.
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
                // A null number searches for an empty HNumber. Single quotes are doubled, so O'B
                // is sent as 'O''B'.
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
                // A fresh model is built, so no field from an earlier lookup survives. Only row 0
                // is read, and any further matching rows are ignored.
                omodel = new ClsGy_AreaSet_Model();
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
                omodel.HEnglishName = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HEnglishName"]);
                
                return true;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        
    }
}
