/*
 * Loads one cost-center record into omodel. GetInfoByID and GetInfoByNumber query the
 * Gy_CostCenter table and return false on no rows. Otherwise they call GetInfo, which builds a new
 * model from the first row through the Pub_Class.ClsPub conversion helpers. SQLName is the list
 * query for rows with HStopflag=0, sorted by HItemID.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SQLHelper;
using DBUtility;
using Model;

namespace DAL
{
    public class ClsGy_CostCenter_View : ClsGy_Base_View
    {
        public ClsGy_CostCenter_Model omodel = new ClsGy_CostCenter_Model();
        ClsCN oCn = new SQLHelper.ClsCN();
        public ClsGy_CostCenter_View()
        {
            MvarReportTitle = "成本中心设置";
            MvarItemKey = "Gy_CostCenter";
            SQLName = "Select HItemID,HNumber 成本中心代码,HName 成本中心 from Gy_CostCenter where HStopflag=0 Order by HItemID ";
        }

        /// <summary>
        /// Tells the runtime to skip finalization; it frees no field.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Null yields an empty string; otherwise each ' becomes '', so it's is written as it''s
        /// inside the literal.
        /// </summary>
        private static string SqlStr(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        public override  bool GetInfoByID(Int64 sItemID)
        {
            DataSet oDs = new DataSet();
            try
            {
                // The ID is quoted, so 7 becomes HItemID='7', and the server converts that text
                // for the comparison.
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
                // Only the first matching row reaches GetInfo when numbers repeat.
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

        /// <summary>
        /// Expects at least one row in the first table; GetInfoByID and GetInfoByNumber check for
        /// that before calling.
        /// </summary>
        public override  bool GetInfo(DataSet Ds)
        {
            try
            {
                // omodel is replaced rather than updated, so an earlier reference to it keeps the
                // old values.
                omodel = new ClsGy_CostCenter_Model();
                omodel.HItemID = Pub_Class.ClsPub.isLong(Ds.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = Pub_Class.ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HNumber"]);
                omodel.HName = Pub_Class.ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HName"]);
                omodel.HShortNumber = Pub_Class.ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HShortNumber"]);
                omodel.HParentID = Pub_Class.ClsPub.isLong(Ds.Tables[0].Rows[0]["HParentID"]);
                omodel.HLevel = Pub_Class.ClsPub.isLong(Ds.Tables[0].Rows[0]["HLevel"]);
                omodel.HEndFlag = Pub_Class.ClsPub.isBool(Ds.Tables[0].Rows[0]["HEndFlag"]);
                omodel.HStopflag = Pub_Class.ClsPub.isBool(Ds.Tables[0].Rows[0]["HStopflag"]);
                omodel.HRemark = Pub_Class.ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HRemark"]);
                omodel.HHelpCode = Pub_Class.ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HHelpCode"]);
                // HAccFlag is read as a long, not through isBool like HEndFlag and HStopflag.
                omodel.HAccFlag = Pub_Class.ClsPub.isLong(Ds.Tables[0].Rows[0]["HAccFlag"]);

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
