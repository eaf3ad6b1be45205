/*
 * Loads one customer record from the Gy_Customer table into the public omodel field, and gives the
 * base view class its report title, item key and list query. Lookups by ID or by code run a Select
 * * through oCn, return false when no row matches and otherwise hand the DataSet to GetInfo.
 * GetInfo builds a new model from the first row and converts each column with a ClsPub helper
 * chosen by the field's type. It uses isLong for IDs and levels, isStrNull for text, isBool for
 * flags and isSingle for the tax rate.
 */
using System;
using System.Windows.Forms;
using System.Data;
using DBUtility;
using Pub_Class;
using Model;
using SQLHelper;

namespace DAL
{
	/// <summary>
	/// 客户设置查看
	/// </summary>
    public class ClsGy_Customer_View : DBUtility.ClsGy_Base_View
    {

        public Model.ClsGy_Customer_Model omodel = new Model.ClsGy_Customer_Model();
        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();

        public ClsGy_Customer_View()
		{
           MvarReportTitle="客户设置";
           MvarItemKey ="Gy_Customer";
           // Only customers with HStopflag=0 are listed, and they are sorted by HItemID rather
           // than by code.
           SQLName = @"Select HItemID,HNumber 客户代码,HName 客户 from Gy_Customer where HStopflag=0 Order by HItemID ";
		}


		public void Dispose()
		{
			System.GC.SuppressFinalize(this);
		}
		/// <summary>
		/// 通过ItemID获得内容并保存到Model
		/// </summary>
        public override bool GetInfoByID(long sItemID)
        {

			try
            {
                // The long ID is concatenated as digits inside the quotes.
                DataSet oRes = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (oRes.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                // Only the first returned row is read; any further rows are ignored.
                return GetInfo(oRes);

            }
           
			catch(Exception ee)
			{
				throw(ee);
			}
        }

		/// <summary>
		/// 通过代码得到信息并保存到model
		/// </summary>

        public override bool GetInfoByNumber(string sNumber)
        {
			try
			{
                // A null code becomes an empty string and single quotes are doubled before the
                // code is quoted.
                DataSet oRes = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber ?? "").Replace("'", "''") + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (oRes.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                return GetInfo(oRes);

			}
			catch(Exception ee)
			{				
				throw(ee);
			}
        }


		/// <summary>
		/// 获得数据集中的数据保存到model
		/// </summary>
		public override bool GetInfo(DataSet  Ds)
        {
            try
            {
                // A fresh model is built on each call, so no value from an earlier customer
                // carries over.
                omodel = new Model.ClsGy_Customer_Model();
                // Every column named below has to exist in the result, since the DataRow indexer
                // throws ArgumentException for an unknown column name.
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
                omodel.HShortName = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HShortName"]);
                omodel.HAddress = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HAddress"]);
                omodel.HLinkMan = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HLinkMan"]);
                omodel.HLinkPhone = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HLinkPhone"]);
                omodel.HMobilePhone = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HMobilePhone"]);
                omodel.HFax = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HFax"]);
                omodel.HPostalCode = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HPostalCode"]);
                omodel.HEmail = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HEmail"]);
                omodel.HBank = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HBank"]);
                omodel.HBankAccount = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HBankAccount"]);
                omodel.HTaxNum = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HTaxNum"]);
                // The tax rate is held as a single-precision value, not a decimal.
                omodel.HTaxRate = ClsPub.isSingle(Ds.Tables[0].Rows[0]["HTaxRate"]);
                omodel.HCountry = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HCountry"]);
                omodel.HCorMan = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HCorMan"]);
                omodel.HEnglishName = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HEnglishName"]);
                omodel.HEnglishAddress = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HEnglishAddress"]);
                // HCurID, HSSID, HAreaID and HCusTypeID are kept as raw long values; no names for
                // them are loaded here.
                omodel.HCurID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HCurID"]);
                omodel.HSSID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HSSID"]);
                omodel.HAreaID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HAreaID"]);
                omodel.HCusStatus = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HCusStatus"]);
                omodel.HCusTypeID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HCusTypeID"]);
                return true;
            }
            catch (Exception ee)
            {
                throw (ee);
            }

        }
        }
    }
