/*
 * Reads output-value items from Gy_Value for listing and lookup. The constructor sets the list
 * query in SQLName, which returns only active items ordered by HItemID. GetInfoByID and
 * GetInfoByNumber each fetch matching rows and pass the DataSet to GetInfo, which replaces omodel
 * with a new model filled from the first row.
 */
using System;
using System.Data;
using DBUtility;
using Model;
using SQLHelper;
using Pub_Class;

namespace DAL
{
	/// <summary>
	/// 产值项目
	/// </summary>
	/// <remarks>产值项目</remarks>
	public class ClsGy_Value_View:ClsGy_Base_View
	{
		//数据模型
		public ClsGy_Value_Model omodel=new ClsGy_Value_Model();

		//数据库连接
		private ClsCN oCn=new ClsCN();

		#region "构造函数"
		public ClsGy_Value_View()
		{
			//报表标题
			MvarReportTitle = "产值项目设置";
			//物理表名
			MvarItemKey ="Gy_Value";
			//报表SQL
			SQLName = "Select HItemID,HNumber 产值项目代码,HName 产值项目 from Gy_Value where HStopflag=0 Order by HItemID ";
		}
		#endregion

		#region "销毁函数"
		/// <summary>
		/// Only suppresses finalization; no connection or other resource is released here.
		/// </summary>
		public void Dispose()
		{
			//阻止终结
			GC.SuppressFinalize(this);
		}
		#endregion       

		//转义单引号
		private static string SafeSql(string sValue)
		{
			return sValue == null ? null : sValue.Replace("'", "''");
		}
		
		#region "根据系统内码获得信息"

		/// <summary>
		/// 根据系统内码获得信息
		/// </summary>
		/// <param name="sItemID">系统内码</param>
		/// <returns>true/false</returns>
		public override bool GetInfoByID(long sItemID) 
		{
			// Returns false without touching omodel when no row matches; otherwise the result is
			// whatever GetInfo returns.
			try
			{
				
				//在数据库中查询产值项目信息
				DataSet sDs=oCn.RunProcReturn("Select * from "+MvarItemKey+" Where HItemID='"+sItemID+"'",MvarItemKey,ref ClsPub.sExeReturnInfo);
				
				//是否存在
				if (sDs.Tables[0].Rows.Count==0)
				{
					//不存在,返回假
					return false;
				}
				
				//存在,返回真,并将信息绑定
				return GetInfo(sDs);
			}
			catch(Exception e)
			{
				//抛出异常
				throw e;
			}
		}
		#endregion

		#region "根据编码获得信息"

		/// <summary>
		/// 根据编码获得信息
		/// </summary>
		/// <param name="sNumber">编码</param>
		/// <returns>true/false</returns>
		public override bool GetInfoByNumber(string sNumber) 
		{
			// There is no HStopflag filter here, so stopped items are found too, unlike the
			// SQLName list.
			try
			{
				//在数据库中查询产值项目信息
				DataSet sDs=oCn.RunProcReturn("Select * from "+MvarItemKey+" Where HNumber='"+SafeSql(sNumber)+"'",MvarItemKey,ref ClsPub.sExeReturnInfo);

				//是否存在
				if (sDs.Tables[0].Rows.Count==0)
				{
					//不存在,返回假
					return false;
				}

				//存在,返回真,并将信息绑定
				return GetInfo(sDs);
			}
			catch(Exception e)
			{
				//抛出异常
				throw e;
			}
		}
		#endregion

		#region "绑定信息"
		/// <summary>
		/// 绑定信息
		/// </summary>
		/// <param name="Ds">结果集</param>
		/// <returns>true/false</returns>
		public override bool GetInfo(DataSet Ds) 
		{
			// Expects at least one row, which both callers check first. A fresh model is created
			// on each call, so a reference a caller took to the previous omodel keeps its old
			// values.
			try
			{
				//数据模型
				omodel=new ClsGy_Value_Model();

				//绑定信息
				omodel.HItemID=ClsPub.isLong(Ds.Tables[0].Rows[0]["HItemID"]);
				// Only the first row is read; any further rows for a duplicated number are
				// ignored.
				omodel.HNumber=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HNumber"]);
				omodel.HName=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HName"]);
				omodel.HShortNumber=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HShortNumber"]);
				omodel.HParentID=ClsPub.isLong(Ds.Tables[0].Rows[0]["HParentID"]);
				omodel.HLevel=ClsPub.isLong(Ds.Tables[0].Rows[0]["HLevel"]);
				omodel.HEndFlag=ClsPub.isBool(Ds.Tables[0].Rows[0]["HEndFlag"]);
				omodel.HStopflag=ClsPub.isBool(Ds.Tables[0].Rows[0]["HStopflag"]);
				omodel.HRemark=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HRemark"]);
				omodel.HHelpCode=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HHelpCode"]);

				//返回成功
				return true;
			}
			catch(Exception e)
			{
				//抛出异常
				throw e;
			}
		}
		#endregion

	}
}
