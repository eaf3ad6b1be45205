/*
 * Loads one Gy_Unit record into the public omodel field, found by id, number or name. Each lookup
 * queries the table named by MvarItemKey and returns false when no row comes back. Otherwise it
 * passes the DataSet to GetInfo, which builds a new model from the first row, including the HRate
 * and HStandard columns.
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
	/// 计量单位查询视图
	/// </summary>
	public class ClsGy_Unit_View :ClsGy_Base_View
	{
		public Model.ClsGy_Unit_Model omodel = new Model.ClsGy_Unit_Model();
		private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();

		public ClsGy_Unit_View()
		{
			MvarReportTitle = "计量单位设置";
			MvarItemKey = "Gy_Unit";
			// Only units with HStopflag=0 are listed, ordered by HItemID.
			SQLName="Select HItemID,HNumber 计量单位代码,HName 计量单位 from Gy_Unit where HStopflag=0 Order by HItemID ";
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
	
		public override bool GetInfoByName(string  sName)
		{
			DataSet Ds;
			try
			{
				// If several units share a name, GetInfo keeps only the first row returned.
				// Because this query has no Order by, which row comes first is not fixed.
				Ds=oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HName='" + (sName ?? "").Replace("'", "''")  + "'" ,MvarItemKey,ref Pub_Class.ClsPub.sExeReturnInfo);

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
				// Starting from a new model keeps the fields of a previously loaded unit from
				// carrying over into this one.
				omodel=new Model.ClsGy_Unit_Model();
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
				// HRate and HStandard must be columns of the result, or the DataRow indexer throws
				// and the exception is rethrown to the caller.
				omodel.HRate =Pub_Class.ClsPub.isSingle(Ds.Tables[0].Rows[0]["HRate"]);
                omodel.HStandard = Pub_Class.ClsPub.isBool(Ds.Tables[0].Rows[0]["HStandard"]);//是否标准
				return true;
			}
			catch (Exception Ex)
			{
				throw (Ex);
			}
		}
	}
}
