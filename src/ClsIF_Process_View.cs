/*
 * Looks up process records from h_v_IF_Process into omodel, a ClsGy_Process_Model. GetInfoByID and
 * GetInfoByNumber query without a stop filter and, on a hit, let GetInfo copy just the ID, number
 * and name from the first row. SQLName lists only active entries for selection.
 */
using System;
using System.Data;
using SQLHelper;
using Model;
using Pub_Class;
using DBUtility;

namespace DAL
{
	public class ClsIF_Process_View:ClsGy_Base_View//工序
	{
		public Model.ClsGy_Process_Model omodel=new ClsGy_Process_Model();       
		SQLHelper.ClsCN oCn =new ClsCN();



        public ClsIF_Process_View()
        {
            MvarReportTitle = "工序设置";
            MvarItemKey = "h_v_IF_Process";           

            // Lists active entries only, with column aliases used as display captions.
            SQLName = "Select HItemID,HNumber 工序代码,HName 工序 from h_v_IF_Process where HStopflag=0 Order by HItemID " ;        
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 根据ItemID获得属性
        /// </summary>
        /// <param name="sItemID"></param>
        public override bool GetInfoByID(long sItemID)
        {
            try
            {
                // Stopped entries are still found here, unlike in the SQLName list.
                System.Data.DataSet ods = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'"
                    , MvarItemKey, ref ClsPub.sExeReturnInfo);

                if (ods.Tables[0].Rows.Count == 0)
                    return false;
                else
                    return GetInfo(ods);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据HNumber获得属性
        /// </summary>
        /// <param name="sNumber"></param>
        public override bool GetInfoByNumber(string sNumber)
        {
            try
            {
                // Quotes in the number are doubled, and a null number becomes an empty literal.
                System.Data.DataSet ods = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber == null ? sNumber : sNumber.Replace("'", "''")) + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);

                if (ods.Tables[0].Rows.Count == 0)
                    return false;
                else
                    return GetInfo(ods);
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
                omodel = new ClsGy_Process_Model();
                // Plain Convert is used here, so a null HItemID makes Convert.ToInt64 throw, and
                // that exception is rethrown.
                omodel.HItemID = System.Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
                // Values are trimmed, e.g. " P01 " is stored as P01. Model fields other than these
                // three keep the defaults of the new instance.
                omodel.HNumber = DS.Tables[0].Rows[0]["HNumber"].ToString().Trim();
                omodel.HName = DS.Tables[0].Rows[0]["HName"].ToString().Trim();

                return true;
            }
            catch(Exception ex)
            {
                throw ex;

            }
        }
	}
}
