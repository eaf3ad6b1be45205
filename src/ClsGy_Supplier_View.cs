/*
 * Loads one supplier record from table Gy_Supplier into omodel by HItemID or HNumber, for reading
 * contact, banking, tax and currency details. Both lookups return false on an empty result and
 * otherwise call GetInfo, which maps the first row's base tree fields and the supplier fields into
 * a new model. The constructor provides the title, table key and a list query over active
 * suppliers. Errors from the query or from a missing column propagate to the caller.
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
    #region "供应商设置"	
    public class ClsGy_Supplier_View : ClsGy_Base_View
    {
        /// <summary>
        /// This keeps its previous content when a lookup returns false, and GetInfo replaces it on
        /// success.
        /// </summary>
        public Model.ClsGy_Supplier_Model omodel = new Model.ClsGy_Supplier_Model();                       //类的全局变量
        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        public ClsGy_Supplier_View()
        {
            MvarReportTitle = "供应商设置";
            MvarItemKey = "Gy_Supplier";
            // Stopped suppliers (HStopflag not 0) are left out of the list, which is ordered by
            // HItemID.
            SQLName = "Select HItemID,HNumber 供应商代码,HName 供应商 from Gy_Supplier where HStopflag=0 Order by HItemID ";
        }

        public void Dispose()
        {
          // This only suppresses finalization and does not release oCn.
          System.GC.SuppressFinalize(this);
        }

        private static string SqlText(string sValue)
        {
            // Quotes are doubled for use inside SQL literals, so m'n becomes m''n, and null
            // becomes an empty string.
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        //根据ID调入该记录
        public override bool GetInfoByID(long sItemID)
        {
            DataSet Ds = new DataSet();
            try
            {
                // The ID is embedded as a quoted literal, so 310 gives HItemID='310'.
                Ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'",MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count <= 0)
                {
                    return false;
                }
                // If several rows match, GetInfo maps only the first.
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
                // The number is compared exactly after single quotes are doubled.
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

					// The model is rebuilt from scratch, so fields of a previous supplier cannot
					// leak into this one.
					omodel = new Model.ClsGy_Supplier_Model();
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

					// Short name, address, contact, phone, fax, postal code, email, bank and tax
					// number are text columns read through ClsPub.isStrNull.
					omodel.HShortName=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HShortName"]);
					omodel.HAddress=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HAddress"]);
					omodel.HLinkMan=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HLinkMan"]);
					omodel.HLinkPhone=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HLinkPhone"]);
					omodel.HMobilePhone=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HMobilePhone"]);
					omodel.HFax=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HFax"]);
					omodel.HPostalCode=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HPostalCode"]);
					omodel.HEmail=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HEmail"]);
					omodel.HBank=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HBank"]);
					omodel.HBankAccount=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HBankAccount"]);
					omodel.HTaxNum=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HTaxNum"]);
					// Tax rate alone is read through ClsPub.isSingle, while currency, HSSID and
					// area below are ID columns read through ClsPub.isLong.
					omodel.HTaxRate=ClsPub.isSingle(Ds.Tables[0].Rows[0]["HTaxRate"]);
					omodel.HCountry=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HCountry"]);
					omodel.HCorMan=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HCorMan"]);
					omodel.HEnglishName=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HEnglishName"]);
					omodel.HEnglishAddress=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HEnglishAddress"]);
					omodel.HCurID=ClsPub.isLong(Ds.Tables[0].Rows[0]["HCurID"]);
					omodel.HSSID=ClsPub.isLong(Ds.Tables[0].Rows[0]["HSSID"]);
					omodel.HAreaID=ClsPub.isLong(Ds.Tables[0].Rows[0]["HAreaID"]);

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
