using System;
using System.Data;
using Pub_Class;
using DBUtility;

namespace DAL
{
	/// <summary>
	/// K3 供应商，读 h_v_K3_Supplier；选择窗体只列未禁用的供应商，按代码排序
	/// </summary>
	public class ClsK3_Supplier_View : ClsGy_Base_View
	{
		public ClsK3_Supplier_View(  )
		{
			MvarReportTitle = "供应商设置";
			MvarItemKey = "h_v_K3_Supplier";
			SQLName = "Select HItemID,HNumber 供应商代码,HName 供应商 from h_v_K3_Supplier where HStopflag=0 Order by HNumber " ;
			SQLList ="Select * from "+ MvarItemKey +" " ;
		}

		public Model.ClsK3_Supplier_Model omodel = new Model.ClsK3_Supplier_Model();
		private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
		public void Dispose()
		{
			GC.SuppressFinalize(this );
		}

		public override bool GetInfoByID(long sItemID)
		{
			try
			{
				DataSet ods;
				ods = oCn.RunProcReturn("Select * from " + MvarItemKey  + " Where HItemID='" + sItemID + "'",MvarItemKey ,ref ClsPub.sExeReturnInfo );
				if (ods.Tables[0].Rows.Count == 0 ) 
				{ //无记录
					return false;
				}
				else
				{
					return GetInfo(ods);
				}
			}
			catch(Exception ex)
			{
				throw(ex);
			}
		}

		public override bool GetInfoByNumber(string sNumber)
		{
			try
			{
				DataSet ods;
				ods = oCn.RunProcReturn("Select * from " + MvarItemKey  + " Where HNumber='" + (sNumber ?? "").Replace("'", "''") + "'",MvarItemKey ,ref ClsPub.sExeReturnInfo );
				if (ods.Tables[0].Rows.Count == 0 ) 
				{ //无记录
					return false;
				}
				else
				{
					return GetInfo(ods);
				}
			}
			catch(Exception ex)
			{
				throw(ex);
			}
		}

		public override bool GetInfo(DataSet DS)
		{
			try
			{
				omodel = new Model.ClsK3_Supplier_Model();
				omodel.HItemID = Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
				omodel.HNumber = DS.Tables[0].Rows[0]["HNumber"].ToString().Trim();
				omodel.HName = DS.Tables[0].Rows[0]["HName"].ToString().Trim();
				omodel.HStopflag = ClsPub.isBool(DS.Tables[0].Rows[0]["HStopflag"]);
				omodel.HRemark = DS.Tables[0].Rows[0]["HRemark"].ToString().Trim();
				return true;
			}
			catch(Exception ex)
			{
				throw (ex);
			}
		}
	}
}
