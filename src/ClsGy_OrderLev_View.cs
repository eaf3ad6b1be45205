/*
 * Loads one order-level record from Gy_OrderLev into the public omodel field. GetInfoByID and
 * GetInfoByNumber run a query and, when it returns rows, hand the DataSet to GetInfo, which
 * replaces omodel with a fresh model built from the first row. SQLName is the list query for
 * active rows, with display aliases for the code and name columns.
 */
using System;
using System.Data;
using DBUtility;
using SQLHelper;
using Pub_Class;
using Model;


namespace DAL
{
    public class ClsGy_OrderLev_View : ClsGy_Base_View 
    {
        public ClsGy_OrderLev_Model omodel = new ClsGy_OrderLev_Model();
        private ClsCN oCn = new ClsCN();

        public ClsGy_OrderLev_View()
        {
            MvarReportTitle = "订单等级设置";
            MvarItemKey = "Gy_OrderLev";
            // Lists only rows with HStopflag=0, ordered by ID, exposing HItemID plus the code and
            // name under display headings.
            SQLName = "Select HItemID,HNumber 订单等级代码,HName 订单等级 from Gy_OrderLev where HStopflag=0 Order by HItemID ";
        }

        private static string SqlStr(string s)
        {
            return s == null ? "" : s.Replace("'", "''");
        }

        /// <summary>
        /// Only suppresses finalization; it does not touch oCn.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        public override bool GetInfoByID(Int64 sItemID)
        {
            DataSet Ds;
            bool res;
            try
            {               
                // The numeric ID is written as a quoted literal, so the match relies on the
                // database converting it to the column type.
                Ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count == 0)
                {
                    res = false;
                }
                else res = GetInfo(Ds);
             }
            catch (Exception ex)
            { throw ex; }
            return res;
        }

        public override bool GetInfoByNumber(string sNumber)
        {
            DataSet Ds;
            bool res;
            try
            {
                Ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + SqlStr(sNumber) + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count == 0)
                {
                    res = false;
                }
                else res = GetInfo(Ds);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return res;
        }

        public override bool GetInfo(DataSet DS)
        {
            try
            {
                // A new model is made each time, so no field from an earlier load survives.
                omodel = new ClsGy_OrderLev_Model();
                omodel.HItemID = System.Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = DS.Tables[0].Rows[0]["HNumber"].ToString().Trim();
                omodel.HName = DS.Tables[0].Rows[0]["HName"].ToString().Trim();
                omodel.HHelpCode = DS.Tables[0].Rows[0]["HHelpCode"].ToString().Trim();
                omodel.HShortNumber = DS.Tables[0].Rows[0]["HShortNumber"].ToString().Trim();
                omodel.HParentID = System.Convert.ToInt64(DS.Tables[0].Rows[0]["HParentID"]);
                omodel.HLevel = System.Convert.ToInt64(DS.Tables[0].Rows[0]["HLevel"]);
                // Direct casts: the HEndFlag and HStopflag values must be booleans, and a null in
                // them or in the Convert.ToInt64 columns throws.
                omodel.HEndFlag = (bool)DS.Tables[0].Rows[0]["HEndFlag"];
                omodel.HStopflag = (bool)DS.Tables[0].Rows[0]["HStopflag"];
                omodel.HRemark = DS.Tables[0].Rows[0]["HRemark"].ToString().Trim();
                // HYX is read as a 16-bit integer, so values outside -32768 to 32767 throw.
                omodel.HYX = System.Convert.ToInt16(DS.Tables[0].Rows[0]["HYX"]);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }
    }

}
