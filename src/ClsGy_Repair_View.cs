/*
 * Loads one repair-item record from Gy_Repair into the public omodel field, found either by
 * internal ID or by code. The constructor sets the title, the source name and the active-only
 * browse query for the base view. Both finders run a query on the private connection and pass the
 * DataSet to GetInfo, which builds a fresh model from the first row. An empty result returns false
 * without touching omodel.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms.VisualStyles ;
using Pub_Class;
using DBUtility;

namespace DAL
{
	public class ClsGy_Repair_View : ClsGy_Base_View
	{
		public ClsGy_Repair_View(  )
		{
			MvarReportTitle = "维修项目设置";
			MvarItemKey = "Gy_Repair" ;
			// Stopped rows are excluded, and the list is ordered by HItemID.
			SQLName = "Select HItemID,HNumber 维修项目代码,HName 维修项目 from Gy_Repair where HStopflag=0 Order by HItemID " ;
		}

		public Model.ClsGy_Repair_Model omodel = new Model.ClsGy_Repair_Model();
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
				// If no row matches, false is returned and no model is built.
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
				// A null code becomes empty, and single quotes are doubled before the code is
				// placed inside the quoted literal.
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

		public override bool GetInfo(DataSet Ds)
		{
			try
			{
				// The model is replaced before the reads, so a failure partway through leaves
				// omodel partly filled.
				omodel = new Model.ClsGy_Repair_Model();
				
				omodel.HItemID = ClsPub.isLong(Ds .Tables [0].Rows[0]["HItemID"]);
				omodel.HNumber = ClsPub.isStrNull(Ds.Tables [0].Rows[0]["HNumber"]);
				omodel.HName = ClsPub.isStrNull(Ds.Tables [0].Rows[0]["HName"]);
				omodel.HShortNumber = ClsPub.isStrNull(Ds.Tables [0].Rows[0]["HShortNumber"]);
				// The tree fields HParentID, HLevel and HEndFlag are read alongside the code and
				// name.
				omodel.HParentID = ClsPub.isLong(Ds.Tables [0].Rows[0]["HParentID"]);
				omodel.HLevel = ClsPub.isLong(Ds.Tables [0].Rows[0]["HLevel"]);
				omodel.HEndFlag = ClsPub.isBool(Ds.Tables [0].Rows[0]["HEndFlag"]);
				omodel.HStopflag = ClsPub.isBool(Ds.Tables [0].Rows[0]["HStopflag"]);
				omodel.HRemark = ClsPub.isStrNull(Ds.Tables [0].Rows[0]["HRemark"]);
				// Every column named here must be present in the row; the DataRow indexer throws
				// ArgumentException for an absent name.
				omodel.HHelpCode = ClsPub.isStrNull (Ds.Tables [0].Rows[0]["HHelpCode"]);

				
				return true;
			}
			catch(Exception ex)
			{
				throw (ex);
			}

		}
	}
}
