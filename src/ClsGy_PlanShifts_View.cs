/*
 * Reads planned-shift rows from Gy_PlanShifts and looks up the work time of a resource's work
 * center. GetInfoByDate finds the row for one source ID and date string and hands it to GetInfo,
 * which fills omodel from the first row. GetInfoBySource stands apart: it returns a number and
 * does not touch omodel. Unlike the other view classes, this one has no base class and declares
 * its own key, title and list query.
 */
using System;

using System.Data;
using SQLHelper;
using Pub_Class;
using Model;


namespace DAL
{
    public class ClsGy_PlanShifts_View
    {
        private ClsCN oCn = new ClsCN();

        public string MvarItemKey = "";

        public Model.ClsGy_PlanShifts_Model omodel = new ClsGy_PlanShifts_Model();

       

        public string MvarReportTitle = "";

        public string SQLName;

        public ClsGy_PlanShifts_View()
        {
            MvarReportTitle = "资源能力设置";
            MvarItemKey = "Gy_PlanShifts";
            SQLName = "Select HItemID,HNumber 资源能力代码,HName 资源能力 from Gy_PlanShifts where HStopflag=0 Order by HItemID ";
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        public bool GetInfoByDate(Int64 sSourceID,string sDate)
        {
            try
            {
                // The date is compared as text, so sDate must match the stored format exactly.
                // Quotes in it are doubled, and null becomes an empty string.
                DataSet Ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HDate='"+ (sDate == null ? "" : sDate.Replace("'", "''")) + "' and HSourceID="+ sSourceID.ToString()+ "", MvarItemKey, ref ClsPub.sExeReturnInfo);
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
        //通过设备ID取资源能力
        public float GetInfoBySource (long sSourceID)
        {
            try
            {
                // Follows the source's HCenterID to its work center and takes HWorkTimes from the
                // first joined row.
                DataSet Ds = oCn.RunProcReturn(" select b.HWorkTimes from Gy_Source a inner join Gy_WorkCenter b on a.HCenterID=b.HItemID "+ 
                  " where a.HitemID=" + sSourceID.ToString() + "", "Gy_Source", ref ClsPub.sExeReturnInfo);

                if (Ds == null || Ds.Tables[0].Rows.Count == 0)
                {
                    return 0;
                }
                else
                {
                    return ClsPub.isSingle(Ds.Tables[0].Rows[0]["HWorkTimes"]);
                }
            }
            catch (Exception)
            {
                // Any failure, such as a query error, yields 0. That is the same value returned
                // for a source with no work center, so callers cannot tell the two cases apart.
                return 0;
            }
        }
        
        public bool GetInfo(DataSet DS)
        {
            try
            {
                omodel = new ClsGy_PlanShifts_Model() ;
                omodel.HItemID = Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
                omodel.HDate = ClsPub.isDate(DS.Tables[0].Rows[0]["HDate"]);
                omodel.HOverTimes = ClsPub.isSingle(DS.Tables[0].Rows[0]["HOverTimes"]);
                omodel.HRemark = DS.Tables[0].Rows[0]["HRemark"].ToString().Trim();
                omodel.HShiftsID = ClsPub.isLong(DS.Tables[0].Rows[0]["HShiftsID"]);
                omodel.HSourceID = ClsPub.isLong(DS.Tables[0].Rows[0]["HSourceID"]);
                return true;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
    }
}
