/*
 * Reads departments from the view h_v_IF_Department into omodel. GetInfoByID and GetInfoByNumber
 * query the view and return false when nothing matches. Otherwise they pass the result to GetInfo,
 * which replaces omodel with a new model holding the first row's ID, trimmed number and trimmed
 * name.
 */
using System;
using System.Data;
using DBUtility ;
using Model;
using Pub_Class;
using SQLHelper;
namespace DAL
{
   
    public class ClsIF_Department_View:ClsGy_Base_View
    {
        private ClsCN oCn = new ClsCN();
        public Model.ClsGy_Department_Model omodel = new ClsGy_Department_Model();
        
        public ClsIF_Department_View()
        {
             MvarReportTitle ="部门设置";
            MvarItemKey ="h_v_IF_Department";
                // List query for display: only active departments, ordered by ID.
                SQLName ="Select HItemID,HNumber 部门代码,HName 部门 from h_v_IF_Department where HStopflag=0 Order by HItemID ";
        }
        /// <summary>
        /// Only suppresses finalization and releases nothing itself.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
        public override bool GetInfoByID(long sItemID)
        {
            DataSet oDs;
            try
            {
                oDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey,ref ClsPub.sExeReturnInfo);
                if (oDs.Tables[0].Rows.Count == 0)
                    return false;
                return  GetInfo(oDs);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public override bool GetInfoByNumber(string sNumber)
        {
            DataSet oDs;
            try
            {
                // Unlike SQLName, this lookup does not filter on HStopflag, so a stopped
                // department is still found.
                oDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber ?? "").Replace("'", "''") + "'", MvarItemKey ,ref ClsPub.sExeReturnInfo);
                if (oDs.Tables[0].Rows.Count == 0)
                    return false;
                return GetInfo(oDs);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public  override bool GetInfo(DataSet DS)
        {
            try
            {
                // A fresh instance on each call, so references taken to the previous omodel keep
                // its old values.
                omodel = new ClsGy_Department_Model();
                omodel.HItemID = Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = DS.Tables[0].Rows[0]["HNumber"].ToString().Trim();
                omodel.HName = DS.Tables[0].Rows[0]["HName"].ToString().Trim();
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
