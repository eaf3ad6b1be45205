/*
 * Loads one Gy_SupSort record into omodel, by HItemID or by HNumber. The constructor sets the list
 * query, title and table key for the base view. Each lookup returns false if its query yields no
 * rows; otherwise GetInfo rebuilds omodel from the first row and returns true.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Pub_Class;
namespace DAL
{
	/// <summary>
	/// 供应类别数据展示
	/// </summary>
	public class ClsGy_SupSort_View:DBUtility.ClsGy_Base_View
	{
		#region "属性及模块变量"
		public Model.ClsGy_SupSort_Model omodel=new Model.ClsGy_SupSort_Model();
		SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
		#endregion	

		#region "构造函数、析构函数及自动生成部分方法"
		public ClsGy_SupSort_View()
		{
			MvarReportTitle ="供应类别设置";
			MvarItemKey = "Gy_SupSort";
			// Only active rows (HStopflag=0) appear in the list, ordered by HItemID; the lookups
			// below include stopped rows.
			SQLName="Select HItemID,HNumber 供应类别代码,HName 供应类别 from Gy_SupSort where HStopflag=0 Order by HItemID ";
		}
		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}
		#endregion
		#region "实现DBUtility.ClsGy_Base_View  基础档案操作接口"
		/// <summary>
		/// 根据id获取相应资料
		/// </summary>
		/// <param name="sItemID">资料id</param>
		/// <returns></returns>
		public override bool GetInfoByID(Int64 sItemID)
		{
			try
			{
				// The numeric id goes inside quotes, for example HItemID='15', and cannot contain
				// a quote.
				DataSet Ds= (oCn as SQLHelper.ClsSqlHelper).RunProcReturn("Select * from "+ MvarItemKey +" Where HItemID='" + sItemID + "'",MvarItemKey,ref ClsPub.sExeReturnInfo);
				if (Ds.Tables[0].Rows.Count==0)
					return false;
				else
					return GetInfo(Ds);
			}
			catch (Exception sysError)
			{
				throw sysError;
			}
		}
		/// <summary>
		/// 根据编码获取相应资料
		/// </summary>
		/// <param name="sNumber">资料编码</param>
		/// <returns></returns>
		public override bool GetInfoByNumber(string sNumber)
		{
			try
			{
				// SqlStr escapes the code, so a code containing an apostrophe still forms a valid
				// literal.
				DataSet Ds= (oCn as SQLHelper.ClsSqlHelper).RunProcReturn("Select * from "+ MvarItemKey +" Where HNumber='" + SqlStr(sNumber) + "'",MvarItemKey,ref ClsPub.sExeReturnInfo);
				if (Ds.Tables[0].Rows.Count==0)
					return false;
				else
					return GetInfo(Ds);
			}
			catch (Exception sysError)
			{
				throw sysError;
			}
		}
		/// <summary>
		/// 根据数据集获取相应资料
		/// </summary>
		/// <param name="Ds">数据集</param>
		/// <returns></returns>
		public override bool GetInfo(DataSet Ds)
		{
			try
			{
				// A new model is built on each call; values from an earlier load are not carried
				// over.
				omodel = new Model.ClsGy_SupSort_Model();
				// Only the first row is copied; a missing column throws and is rethrown.
				omodel.HItemID =ClsPub.isLong(Ds.Tables[0].Rows[0]["HItemID"]);
				omodel.HNumber = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HNumber"]);
				omodel.HName = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HName"]);
				omodel.HShortNumber = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HShortNumber"]);
				omodel.HParentID =ClsPub.isLong(Ds.Tables[0].Rows[0]["HParentID"]);
				omodel.HLevel =ClsPub.isLong(Ds.Tables[0].Rows[0]["HLevel"]);
				omodel.HEndFlag = ClsPub.isBool(Ds.Tables[0].Rows[0]["HEndFlag"]);
				omodel.HStopflag = ClsPub.isBool(Ds.Tables[0].Rows[0]["HStopflag"]);
				omodel.HRemark = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HRemark"]);
				omodel.HHelpCode =  ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HHelpCode"]);
				return true;
			}
			catch (Exception sysError)
			{
				throw sysError;
			}
		}
		#endregion
		/// <summary>
		/// 转义SQL字符串中的单引号
		/// </summary>
		private static string SqlStr(object sValue)
		{
			// A null argument becomes an empty string; each ' becomes ''.
			return Convert.ToString(sValue).Replace("'", "''");
		}
	}
}
