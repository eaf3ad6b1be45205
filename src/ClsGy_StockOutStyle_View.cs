using System;
using System.Data;
using Pub_Class;
using SQLHelper;
using DBUtility;

namespace DAL
{
	///<summary>
	///ClsGy_StockOutStyle_View 的摘要说明
	///</summary>
	public class ClsGy_StockOutStyle_View :DBUtility.ClsGy_Base_View
	{
		public ClsGy_StockOutStyle_View()
		{
			MvarReportTitle= "出库类型设置";
			MvarItemKey= "Gy_StockOutStyle";
			SQLName="Select HItemID,HNumber 出库类型代码,HName 出库类型 from Gy_StockOutStyle where HStopflag=0 Order by HItemID ";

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
				// The long ID is embedded as a quoted string, which SQL Server converts for the
				// comparison with HItemID.
				Ds= oCn.RunProcReturn("Select * from "+MvarItemKey+" Where HItemID='"+ sItemID+"'",MvarItemKey,ref ClsPub.sExeReturnInfo);
				if (Ds.Tables[0].Rows.Count == 0)
				{
					return false;
				}
				// GetInfo reads row 0 only, so this empty-result check must stay ahead of it.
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
				// Apostrophes are doubled here in place, the same way SqlStr does it in the
				// control classes.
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
				// Starting from a new model prevents fields from an earlier record carrying over.
				omodel= new Model.ClsGy_StockOutStyle_Model();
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
		public Model.ClsGy_StockOutStyle_Model omodel=new Model.ClsGy_StockOutStyle_Model();
		private SQLHelper.ClsCN oCn  = new SQLHelper.ClsCN();
	}

}
