/*
 * Reads Gy_ICBomGroup records into omodel, limited to active end rows (HStopflag=0 and
 * HEndFlag=1). The constructor sets the list query in SQLName. GetInfoByID and GetInfoByNumber
 * fetch rows with that filter and, when one exists, hand the DataSet to GetInfo, which builds a
 * fresh model from the first row. A false result means no row matched, and omodel then keeps
 * whatever it held before.
 */
using System;
using System.Data;
using SQLHelper;
using Model;
using Pub_Class;
using DBUtility;

namespace DAL
{
	public class ClsGy_ICBomGroup_View:ClsGy_Base_View
	{
		public Model.ClsGy_ICBomGroup_Model omodel=new ClsGy_ICBomGroup_Model();
       
		SQLHelper.ClsCN oCn =new ClsCN();



        public ClsGy_ICBomGroup_View()
        {
            MvarReportTitle = "BOM组";
            MvarItemKey = "Gy_ICBomGroup";           

            // List query for picking a group, with columns aliased to display captions. Stopped
            // groups and groups that are not end rows are left out.
            SQLName = "Select HItemID,HNumber 代码,HName 名称 from Gy_ICBomGroup where HStopflag=0 and HEndFlag=1 Order by HItemID " ;        
        }

        /// <summary>
        /// Only suppresses finalization of this object; nothing else is released here.
        /// </summary>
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
                // The ID is written inside quotes. A stopped group, or one that is not an end row,
                // gives no row and so returns false.
                System.Data.DataSet ods = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where  HStopflag=0 and HEndFlag=1 and HItemID='" + sItemID + "'"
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
                // Quotes in the number are doubled, and a null number becomes an empty literal, so
                // only rows with an empty HNumber could match.
                System.Data.DataSet ods = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HEndFlag=1 and HNumber='" + (sNumber == null ? sNumber : sNumber.Replace("'", "''")) + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);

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


        public override bool GetInfo(DataSet Ds)
        {
            try
            {
                // A new instance replaces omodel on each call, so no field from an earlier lookup
                // survives. Only row 0 is read, so with duplicate numbers the first row returned
                // wins.
                omodel = new ClsGy_ICBomGroup_Model();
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
                
                return true; 
            }
            catch(Exception ex)
            {
                throw ex;

            }
        }
	}
}
