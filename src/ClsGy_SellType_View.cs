/*
 * Reads Gy_SellType records into omodel. SQLName holds the list of active types for selection.
 * GetInfoByID and GetInfoByNumber query the table without any stop filter and pass the result to
 * GetInfo, which fills a fresh model from the first row. A false return means no row matched and
 * leaves omodel unchanged.
 */
using System;
using System.Data;
using SQLHelper;
using Model;
using Pub_Class;
using DBUtility;

namespace DAL
{
	public class ClsGy_SellType_View:ClsGy_Base_View
	{
		public Model.ClsGy_SellType_Model omodel=new ClsGy_SellType_Model();
       
		SQLHelper.ClsCN oCn =new ClsCN();



        public ClsGy_SellType_View()
        {
            MvarReportTitle = "营销类型设置";
            MvarItemKey = "Gy_SellType";           

            // Stopped types are left out of this list, and columns are aliased to display
            // captions.
            SQLName = "Select HItemID,HNumber 营销类型代码,HName 营销类型 from Gy_SellType where HStopflag=0 Order by HItemID " ;        
        }

        /// <summary>
        /// Only suppresses finalization; nothing is released.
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
                // There is no HStopflag filter here, so a stopped type can still be loaded by ID
                // even though the list hides it.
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
                // A null number turns into an empty literal, so only rows with an empty HNumber
                // can match.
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


        public override bool GetInfo(DataSet Ds)
        {
            try
            {
                // Each call creates a new model. Only row 0 is read, so with duplicate numbers
                // whichever row the database returns first wins. ClsPub's isLong, isStrNull and
                // isBool convert each column.
                omodel = new ClsGy_SellType_Model();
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
