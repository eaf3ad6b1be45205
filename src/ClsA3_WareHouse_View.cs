/*
 * Loads one warehouse record into omodel. GetInfoByID and GetInfoByNumber each query MvarItemKey
 * for matching rows and return false when none come back. Otherwise they hand the DataSet to
 * GetInfo, which copies the first row's columns into a fresh model. SQLName holds the list query,
 * showing rows with HStopflag=0 sorted by HNumber.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SQLHelper;
using DBUtility;
using Model;

namespace DAL
{
    public class ClsA3_WareHouse_View : ClsGy_Base_View
    {
        public ClsA3_WareHouse_Model omodel=new ClsA3_WareHouse_Model ();
        ClsCN oCn = new SQLHelper.ClsCN();
        public ClsA3_WareHouse_View()
        {
            MvarReportTitle = "仓库设置";
            MvarItemKey = "h_v_A3_WareHouse";
            SQLName = "Select HItemID,HNumber 仓库代码,HName 仓库 from h_v_A3_WareHouse where HStopflag=0 Order by HNumber ";
        }
        /// <summary>
        /// Only suppresses finalization; no connection or other field is released here.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Returns an empty string for null, else doubles each single quote: O'Neil becomes
        /// O''Neil.
        /// </summary>
        private static string SqlStr(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        public override bool GetInfoByID(Int64 sItemID)
        {
            DataSet oDs = new DataSet();
            try
            {
                // The numeric ID is written inside quotes, e.g. 42 yields Where HItemID='42'.
                oDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref Pub_Class.ClsPub.sExeReturnInfo);
                if (oDs.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                else
                {
                    GetInfo(oDs);
                    return true;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public override bool GetInfoByNumber(string sNumber)
        {
            DataSet oDs = new DataSet();

            try
            {
                // If several rows share the number, GetInfo reads only the first.
                oDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + SqlStr(sNumber) + "'", MvarItemKey, ref Pub_Class.ClsPub.sExeReturnInfo);
                if (oDs.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                else
                {
                    GetInfo(oDs);
                    return true;
                }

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
                // A new model replaces the old one, so a reference a caller took from omodel
                // earlier keeps its prior values.
                omodel = new ClsA3_WareHouse_Model();
                // Convert.ToInt64 throws on a DBNull ID, while the ToString().Trim() reads below
                // turn DBNull into an empty string.
                omodel.HItemID = Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = DS.Tables[0].Rows[0]["HNumber"].ToString().Trim();
                omodel.HBarCode = DS.Tables[0].Rows[0]["HBarCode"].ToString().Trim();
                omodel.HName = DS.Tables[0].Rows[0]["HName"].ToString().Trim();
                omodel.HStopflag =Pub_Class.ClsPub.isBool(DS.Tables[0].Rows[0]["HStopflag"]);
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
