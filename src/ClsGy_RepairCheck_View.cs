/*
 * Loads one repair-acceptance item from table Gy_RepairCheck into omodel, found either by HItemID
 * or by HNumber. Each lookup returns false when nothing matches; otherwise GetInfo rebuilds omodel
 * from the first row of the result. The constructor sets the report title, table key and the
 * active-row list query used for selection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SQLHelper;
using Model;
using DBUtility;
using Pub_Class;


namespace DAL
{
    #region "维修验收项目"	
    public class ClsGy_RepairCheck_View : ClsGy_Base_View
    {
        /// <summary>
        /// This keeps the previous record after a false lookup, because only GetInfo replaces it.
        /// </summary>
        public Model.ClsGy_RepairCheck_Model omodel = new Model.ClsGy_RepairCheck_Model();                       //类的全局变量
        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        public ClsGy_RepairCheck_View()
        {
            MvarReportTitle = "维修验收项目设置";
            MvarItemKey = "Gy_RepairCheck";
            // The list query shows only rows with HStopflag=0, with captioned code and name
            // columns, ordered by HItemID.
            SQLName = "Select HItemID,HNumber 维修验收项目代码,HName 维修验收项目 from Gy_RepairCheck where HStopflag=0 Order by HItemID ";
        }

        public void Dispose()
        {
          // This only suppresses finalization and leaves oCn as it is.
          System.GC.SuppressFinalize(this);
        }

        private static string SqlText(string sValue)
        {
            // This doubles single quotes for a quoted SQL literal, so p'q becomes p''q, and
            // returns an empty string for null.
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        //根据ID调入该记录
        public override bool GetInfoByID(long sItemID)
        {
            DataSet Ds = new DataSet();
            try
            {
                // The ID goes in quoted, so 7 gives HItemID='7'.
                Ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'",MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count <= 0)
                {
                    return false;
                }
                // Only the first row is copied into the model.
                if(!GetInfo(Ds))
                {
                    return false;
                }
                return true;

            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public override bool GetInfoByNumber(string sNumber)
        {
            DataSet Ds = new DataSet();
            try
            {
                // HNumber must match exactly after quote doubling.
                Ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + SqlText(sNumber) + "'",MvarItemKey ,ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count <= 0)
                {
                    return false;
                }
                if(!GetInfo(Ds))
                {
                    return false;
                }
                return true;

            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public override bool  GetInfo(DataSet Ds)
        {
            try
            {

					// A fresh model is created, so nothing from an earlier load survives. A column
					// absent from the result makes the DataRow indexer throw, and the exception
					// propagates.
					omodel = new Model.ClsGy_RepairCheck_Model();
					omodel.HItemID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HItemID"]);
					omodel.HNumber = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HNumber"]);
					omodel.HName=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HName"]);
					omodel.HShortNumber=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HShortNumber"]);
					omodel.HParentID=ClsPub.isLong( Ds.Tables[0].Rows[0]["HParentID"] );
					omodel.HLevel=ClsPub.isLong(  Ds.Tables[0].Rows[0]["HLevel"]  );
					omodel.HEndFlag=ClsPub.isBool(Ds.Tables[0].Rows[0]["HEndFlag"]);
					omodel.HStopflag=ClsPub.isBool(Ds.Tables[0].Rows[0]["HStopflag"]);
					omodel.HRemark=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HRemark"]);
					omodel.HHelpCode=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HHelpCode"]);


                return true;
            }
            catch (Exception e)
            {
                throw e;
            }

        }

    }

    #endregion 
}
