/*
 * Looks up one customer row in h_v_A3_Customer, by internal ID or by code, and copies it into the
 * public omodel field. The constructor sets the title, the source name and the browse query for
 * the base view. Both lookups query through the private connection and pass the resulting DataSet
 * to GetInfo. As a result, omodel reflects the last lookup that found a row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms.VisualStyles ;
using Pub_Class;
using DBUtility;

namespace DAL
{
	public class ClsA3_Customer_View : ClsGy_Base_View
	{
		public ClsA3_Customer_View(  )
		{
			MvarReportTitle = "客户设置";
			MvarItemKey = "h_v_A3_Customer";
			// The browse list leaves out stopped rows (HStopflag=0) and is sorted by code.
			SQLName = "Select HItemID,HNumber 客户代码,HName 客户 from h_v_A3_Customer where HStopflag=0 Order by HNumber " ;
		}

		public Model.ClsA3_Customer_Model omodel = new Model.ClsA3_Customer_Model();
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
				// When nothing matches, the method returns false and omodel keeps its previous
				// contents; otherwise GetInfo reads only the first row.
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
				// A null code is searched as an empty string, and single quotes are doubled, so
				// A'1 becomes 'A''1' in the literal.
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
				// The new model is assigned before any column is read, so if a read throws, omodel
				// holds only the fields set so far.
				omodel = new Model.ClsA3_Customer_Model();
				// Convert.ToInt64 throws on a DBNull ID, whereas ToString().Trim() turns DBNull
				// into an empty string.
				omodel.HItemID = Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
				omodel.HNumber = DS.Tables[0].Rows[0]["HNumber"].ToString().Trim();
				omodel.HBarCode = DS.Tables[0].Rows[0]["HBarCode"].ToString().Trim();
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
