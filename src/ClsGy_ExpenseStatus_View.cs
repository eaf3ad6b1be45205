/*
 * Reads one expense-status record from Gy_ExpenseStatus, by internal ID or by code, into the
 * public omodel field. The constructor sets the title, the source name and the browse query used
 * by the base view. Each lookup queries through this instance's own connection object and hands
 * the DataSet to GetInfo, which fills a new model from the first row. A lookup that matches
 * nothing returns false and leaves omodel untouched.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms.VisualStyles ;
using Pub_Class;
using DBUtility;

namespace DAL
{
	public class ClsGy_ExpenseStatus_View : ClsGy_Base_View
	{
		public ClsGy_ExpenseStatus_View(  )
		{
			MvarReportTitle = "费用情况设置";
			MvarItemKey = "Gy_ExpenseStatus" ;
			// Stopped rows are hidden, and this list is ordered by HItemID rather than by code.
			SQLName = "Select HItemID,HNumber 费用情况代码,HName 费用情况 from Gy_ExpenseStatus where HStopflag=0 Order by HItemID " ;
		}

		public Model.ClsGy_ExpenseStatus_Model omodel = new Model.ClsGy_ExpenseStatus_Model();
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
				// The ID is embedded as a quoted literal; for example, sItemID 42 produces
				// HItemID='42'.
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
				// Null is searched as an empty code, and embedded single quotes are doubled so the
				// literal stays intact.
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
				// All ten columns below must exist in the row, because the DataRow indexer throws
				// ArgumentException for a missing column name, and that exception is rethrown.
				omodel = new Model.ClsGy_ExpenseStatus_Model();
				
				omodel.HItemID = ClsPub.isLong(Ds .Tables [0].Rows[0]["HItemID"]);
				omodel.HNumber = ClsPub.isStrNull(Ds.Tables [0].Rows[0]["HNumber"]);
				omodel.HName = ClsPub.isStrNull(Ds.Tables [0].Rows[0]["HName"]);
				omodel.HShortNumber = ClsPub.isStrNull(Ds.Tables [0].Rows[0]["HShortNumber"]);
				// HParentID, HLevel and HEndFlag carry the record's place in the parent/child
				// tree.
				omodel.HParentID = ClsPub.isLong(Ds.Tables [0].Rows[0]["HParentID"]);
				omodel.HLevel = ClsPub.isLong(Ds.Tables [0].Rows[0]["HLevel"]);
				omodel.HEndFlag = ClsPub.isBool(Ds.Tables [0].Rows[0]["HEndFlag"]);
				omodel.HStopflag = ClsPub.isBool(Ds.Tables [0].Rows[0]["HStopflag"]);
				omodel.HRemark = ClsPub.isStrNull(Ds.Tables [0].Rows[0]["HRemark"]);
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
