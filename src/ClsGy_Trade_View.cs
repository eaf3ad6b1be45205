using System;
using System.Data;
using Pub_Class;
using SQLHelper;
using DBUtility;

namespace DAL
{
	/// <summary>
	/// Read-only lookup of industry records; SQLName lists only rows that are not stopped, ordered
	/// by internal ID.
	/// </summary>
	public class ClsGy_Trade_View : DBUtility.ClsGy_Base_View
	{
		public ClsGy_Trade_View()
		{
			MvarReportTitle= "所属行业设置";
			MvarItemKey= "Gy_Trade";
			SQLName="Select HItemID,HNumber 所属行业代码,HName 所属行业 from Gy_Trade where HStopflag=0 Order by HItemID ";

		}
		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}
		///<summary>
		///根据内码获取信息
		///</summary>
		///<param name="sItemID">内码</param>
		public override bool GetInfoByID( long sItemID)
		{
			DataSet Ds;
			try
			{
				// The ID is quoted as text; SQL Server converts it back to a number to compare
				// with HItemID.
				Ds= oCn.RunProcReturn("Select * from "+MvarItemKey+" Where HItemID='"+ sItemID+"'",MvarItemKey,ref ClsPub.sExeReturnInfo);
				if (Ds.Tables[0].Rows.Count == 0)
				{
					return false;
				}
				// Only the first row is read, so an ID that matches nothing returns false and
				// never reaches GetInfo.
				return GetInfo(Ds);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		///<summary>
		///根据代码获取信息
		///</summary>
		///<param name="sNumber">代码</param>
		public override bool GetInfoByNumber( string sNumber)
		{
			DataSet Ds;
			try
			{
				// Quotes are doubled so a code containing an apostrophe still forms a valid
				// literal.
				Ds= oCn.RunProcReturn("Select * from "+MvarItemKey+" Where HNumber='"+ (sNumber == null ? null : sNumber.Replace("'", "''"))+"'",MvarItemKey,ref ClsPub.sExeReturnInfo);
				if (Ds.Tables[0].Rows.Count == 0)
				{
					return false;
				}
				return GetInfo(Ds);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		///<summary>
		///获取数据
		///</summary>
		///<param name="Ds">从数据库获取的数据集</param>
		public override bool GetInfo(DataSet Ds)
		{
			try
			{
				// A new model each time keeps values from an earlier lookup from lingering.
				omodel= new Model.ClsGy_Trade_Model();
				omodel.HItemID= ClsPub.isLong(Ds.Tables[0].Rows[0]["HItemID"]);
				omodel.HNumber= ClsPub.isStrNull( Ds.Tables[0].Rows[0]["HNumber"]);
				omodel.HName= ClsPub.isStrNull( Ds.Tables[0].Rows[0]["HName"]);
				omodel.HShortNumber=ClsPub.isStrNull( Ds.Tables[0].Rows[0]["HShortNumber"]);
				omodel.HParentID= ClsPub.isLong( Ds.Tables[0].Rows[0]["HParentID"]);
				omodel.HLevel= ClsPub.isLong( Ds.Tables[0].Rows[0]["HLevel"]);
				omodel.HEndFlag=ClsPub.isBool(Ds.Tables[0].Rows[0]["HEndFlag"]);
				omodel.HStopflag=ClsPub.isBool(Ds.Tables[0].Rows[0]["HStopflag"]);
				omodel.HRemark=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HRemark"]);
				omodel.HHelpCode=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HHelpCode"]);

				return true;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		public Model.ClsGy_Trade_Model omodel=new Model.ClsGy_Trade_Model();
		private SQLHelper.ClsCN oCn  = new SQLHelper.ClsCN();
	}

}
