/*
 * Fetches one routing-group record from Gy_RoutingGroup by internal ID or by code and stores it in
 * the public omodel field. The constructor sets the title, the source name and the browse query
 * for the base view. Each finder queries through the private connection and forwards the DataSet
 * to GetInfo. GetInfo reads the first row using Convert and direct casts, so null columns make it
 * throw.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms.VisualStyles ;
using Pub_Class;
using DBUtility;

namespace DAL
{
	public class ClsGy_RoutingGroup_View : ClsGy_Base_View
	{
		public ClsGy_RoutingGroup_View()
		{
			MvarReportTitle = "工艺路线大类设置";
			MvarItemKey = "Gy_RoutingGroup";
			// Only active rows are listed, ordered by HItemID.
			SQLName = "Select HItemID,HNumber 工艺路线大类代码,HName 工艺路线大类 from Gy_RoutingGroup where HStopflag=0 Order by HItemID " ;
		}

		public Model.ClsGy_RoutingGroup_Model omodel = new Model.ClsGy_RoutingGroup_Model();
		private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}

		public override bool GetInfoByID(long sItemID)
		{
			try
			{
				DataSet ods;
				// A missing row gives false, and omodel keeps whatever it held before.
				ods = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'",MvarItemKey,ref ClsPub.sExeReturnInfo);
				if (ods.Tables[0].Rows.Count == 0)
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

		public override bool  GetInfoByNumber( string sNumber)
		{
			try
			{
				DataSet ods;
				// A null code is treated as empty, and quotes inside it are doubled.
				ods = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber ?? "").Replace("'", "''") + "'",MvarItemKey,ref ClsPub.sExeReturnInfo);
				if (ods.Tables[0].Rows.Count == 0)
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
				// The model is swapped in before the reads, so an exception leaves omodel
				// partially filled.
				omodel = new Model.ClsGy_RoutingGroup_Model();
				omodel.HItemID = Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
				omodel.HNumber = DS.Tables[0].Rows[0]["HNumber"].ToString().Trim();
				omodel.HName = DS.Tables[0].Rows[0]["HName"].ToString().Trim();
				omodel.HHelpCode = DS.Tables[0].Rows[0]["HHelpCode"].ToString().Trim();
				omodel.HShortNumber = DS.Tables[0].Rows[0]["HShortNumber"].ToString().Trim();
				// Convert.ToInt64 throws on DBNull, so HParentID and HLevel must be non-null.
				omodel.HParentID = Convert.ToInt64(DS.Tables[0].Rows[0]["HParentID"]);
				omodel.HLevel = Convert.ToInt64(DS.Tables[0].Rows[0]["HLevel"]);
				// These casts require bit values. A DBNull or an integer in HEndFlag or HStopflag
				// throws InvalidCastException, which is rethrown.
				omodel.HEndFlag = (bool)DS.Tables[0].Rows[0]["HEndFlag"];
				omodel.HStopflag = (bool)DS.Tables[0].Rows[0]["HStopflag"];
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
