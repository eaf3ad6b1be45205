/*
 * Loads one Gy_StockPlaceGroup record into the public omodel field. GetInfoByID and
 * GetInfoByNumber query the table named by MvarItemKey and return false on an empty result.
 * Otherwise GetInfo copies the first row, including the HWHID column, into a newly created model.
 * Callers read omodel after a true result.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using DBUtility;
using Model;//请先添加引用

namespace DAL
{
	/// <summary>
	/// 仓位组查询视图
	/// </summary>
	public class ClsGy_StockPlaceGroup_View :ClsGy_Base_View
	{
		public Model.ClsGy_StockPlaceGroup_Model omodel = new Model.ClsGy_StockPlaceGroup_Model();
		private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();

		public ClsGy_StockPlaceGroup_View()
		{
			MvarReportTitle = "仓位组设置";
			MvarItemKey = "Gy_StockPlaceGroup";
			// Only rows with HStopflag=0 appear in this list, ordered by HItemID.
			SQLName="Select HItemID,HNumber 仓位组代码,HName 仓位组 from Gy_StockPlaceGroup where HStopflag=0 Order by HItemID ";
		}

		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}

		public override bool GetInfoByID(long sItemID)
		{
			DataSet Ds;
			try
			{
				Ds=oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID  + "'" ,MvarItemKey,ref Pub_Class.ClsPub.sExeReturnInfo);

				if (Ds.Tables[0].Rows.Count==0)
				{
					return false;
				}

				return GetInfo(Ds);
			}
			catch (Exception Ex)
			{
				throw (Ex);
			}
		}
	
		public override bool GetInfoByNumber(string  sNumber)
		{
			DataSet Ds;
			try
			{
				// A null number is searched as the empty string, and quotes are doubled, so A'1 is
				// sent as 'A''1'.
				Ds=oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber ?? "").Replace("'", "''")  + "'" ,MvarItemKey,ref Pub_Class.ClsPub.sExeReturnInfo);

				if (Ds.Tables[0].Rows.Count==0)
				{
					return false;
				}

				return GetInfo(Ds);
			}
			catch (Exception Ex)
			{
				throw (Ex);
			}
		}

		public override bool GetInfo(DataSet Ds)
		{
			try
			{
				// Creating a new model on every call means no value from an earlier record
				// survives a load.
				omodel=new Model.ClsGy_StockPlaceGroup_Model();
				omodel.HItemID =Pub_Class.ClsPub.isLong(Ds.Tables[0].Rows[0]["HItemID"]);
				omodel.HNumber =Pub_Class.ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HNumber"]);
				omodel.HName =Pub_Class.ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HName"]);
				omodel.HShortNumber =Pub_Class.ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HShortNumber"]);
				omodel.HParentID =Pub_Class.ClsPub.isLong(Ds.Tables[0].Rows[0]["HParentID"]);
				omodel.HLevel =Pub_Class.ClsPub.isLong(Ds.Tables[0].Rows[0]["HLevel"]);
				omodel.HEndFlag =Pub_Class.ClsPub.isBool(Ds.Tables[0].Rows[0]["HEndFlag"]);
				omodel.HStopflag =Pub_Class.ClsPub.isBool(Ds.Tables[0].Rows[0]["HStopflag"]);
				omodel.HRemark =Pub_Class.ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HRemark"]);
				omodel.HHelpCode =Pub_Class.ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HHelpCode"]);
				// HWHID is read like the other ids, so the result must contain this column or the
				// load throws.
				omodel.HWHID =Pub_Class.ClsPub.isLong(Ds.Tables[0].Rows[0]["HWHID"]);
				return true;
			}
			catch (Exception Ex)
			{
				throw (Ex);
			}
		}
	}
}
