/*
 * Loads one Gy_Process record into omodel by ID, by number or by department, and holds in SQLName
 * the list query of active rows. Each lookup runs its query and returns false on an empty result.
 * Otherwise it passes the DataSet to GetInfo, which fills a new model from the first row only.
 * None of the lookups filters on HStopflag, so stopped processes can be loaded.
 */
using System;
using System.Data;
using SQLHelper;
using Pub_Class;
using DBUtility;
using Model;

namespace DAL
{
    public class ClsGy_Process_View : ClsGy_Base_View
    {

        public ClsGy_Process_Model omodel = new ClsGy_Process_Model();
        ClsCN oCn = new ClsCN();

        public ClsGy_Process_View()
        {
            MvarReportTitle = "工序设置";
            MvarItemKey = "Gy_Process";
            // Lists rows with HStopflag=0 ordered by HItemID, showing code and name under display
            // aliases.
            SQLName = "Select HItemID,HNumber 工序代码,HName 工序 " +
                "from Gy_Process where HStopflag=0 Order by HItemID ";
        }

        private static string SqlText(string sValue)
        {
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        public void Dispose()
        {
            // Only suppresses finalization for this object and does nothing more.
            GC.SuppressFinalize(this);
        }

        public override bool GetInfoByID(long sItemID)
        {
            DataSet DS;
            try
            {
                // The ID is passed as a quoted literal and converted by SQL Server to the column's
                // type.
                DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID.ToString() + "'"
                    , MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (DS.Tables[0].Rows.Count == 0)
                    return false;
                return GetInfo(DS);
            }
            catch (Exception e)
            {
                throw (e);
            }
        }

        public override bool GetInfoByNumber(string sNumber)
        {
            DataSet DS;
            try
            {
                // Matches the number exactly. When several rows share it, only the first row
                // reaches GetInfo.
                DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + SqlText(sNumber) + "'"
                    , MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (DS.Tables[0].Rows.Count == 0)
                    return false;
                return GetInfo(DS);
            }
            catch (Exception e)
            {
                throw (e);
            }
        }

        public override bool GetInfo(DataSet DS)
        {
            try
            {
                // The model is replaced before filling, so no field carries over from an earlier
                // lookup.
                omodel = new ClsGy_Process_Model();
                // These columns are read with Convert and direct casts, so a NULL in a numeric or
                // bit column throws, and the exception is rethrown. A NULL text column becomes an
                // empty string, and text values are trimmed.
                omodel.HItemID = Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = DS.Tables[0].Rows[0]["HNumber"].ToString().Trim();
                omodel.HName = DS.Tables[0].Rows[0]["HName"].ToString().Trim();
                omodel.HHelpCode = DS.Tables[0].Rows[0]["HHelpCode"].ToString().Trim();
                omodel.HShortNumber = DS.Tables[0].Rows[0]["HShortNumber"].ToString().Trim();
                omodel.HParentID = Convert.ToInt64(DS.Tables[0].Rows[0]["HParentID"]);
                omodel.HLevel = Convert.ToInt64(DS.Tables[0].Rows[0]["HLevel"]);
                omodel.HEndFlag = (bool)DS.Tables[0].Rows[0]["HEndFlag"];
                omodel.HStopflag = (bool)DS.Tables[0].Rows[0]["HStopflag"];
                omodel.HRemark = DS.Tables[0].Rows[0]["HRemark"].ToString().Trim();
                omodel.HDeptID = Convert.ToInt64(DS.Tables[0].Rows[0]["HDeptID"]);
                omodel.HDeptNumber = DS.Tables[0].Rows[0]["HDeptNumber"].ToString().Trim();
                omodel.HSNo = Convert.ToInt64(DS.Tables[0].Rows[0]["HSNo"]);
                omodel.HBarCode = DS.Tables[0].Rows[0]["HBarCode"].ToString().Trim();
                omodel.HTypeFlow = (bool)DS.Tables[0].Rows[0]["HTypeFlow"];
                omodel.HTypeCount = (bool)DS.Tables[0].Rows[0]["HTypeCount"];
                omodel.HProcessID_K3 = Convert.ToInt64(DS.Tables[0].Rows[0]["HProcessID_K3"]); 
                omodel.HBillSubType= DS.Tables[0].Rows[0]["HBillSubType"].ToString().Trim(); 
                omodel.HAutoTrunFlag = (bool)DS.Tables[0].Rows[0]["HAutoTrunFlag"];
                //工序单价
                omodel.HFixPrice = ClsPub.isDoule(DS.Tables[0].Rows[0]["HFixPrice"] );
                omodel.HOverFixPrice = ClsPub.isDoule(DS.Tables[0].Rows[0]["HOverFixPrice"]);
                omodel.HProcMulID = ClsPub.isLong(DS.Tables[0].Rows[0]["HProcMulID"]);
                return true;
            }
            catch (Exception e)
            {
                throw (e);
            }
        }

        /// <summary>
        /// Loads one process of department HDeptID chosen at random: order by newid() shuffles the
        /// matching rows and top 1 keeps one. Repeated calls may therefore load different processes
        /// when the department has several. Returns false when the department has none.
        /// </summary>
        public bool GetInfoByDept(long HDeptID)
        {
            DataSet DS;
            try
            {
                DS = oCn.RunProcReturn("Select top 1 * from " + MvarItemKey + " Where HDeptID=" + HDeptID.ToString() + " order by newid() "
                    , MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (DS.Tables[0].Rows.Count == 0)
                    return false;
                return GetInfo(DS);
            }
            catch (Exception e)
            {
                throw (e);
            }
        }
    }
}
