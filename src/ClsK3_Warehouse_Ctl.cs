/*
 * Stores a warehouse's extension data in K3_Warehouse_Extend by deleting any row with the model's
 * HItemID and then inserting one from oModel. Both steps sit between BeginTran and Commit, with a
 * rollback and rethrow on failure.
 */
using System;
using System.Data.SqlClient;
using Pub_Class;
using DBUtility;
namespace DAL
{
	public class ClsK3_Warehouse_Ctl : ClsGy_Base_Ctl 
	{
		public ClsK3_Warehouse_Ctl()
		{
			MvarItemKey ="K3_Warehouse_Extend" ;
			MvarReportTitle ="仓库设置";
			oModel =new Model.ClsK3_Warehouse_Model();
		}

		public Model.ClsK3_Warehouse_Model oModel;
		private SQLHelper.ClsCN oCn=new SQLHelper.ClsCN();
		public override bool AddNew() 
		{
			try
			{
				oCn.BeginTran (); 
				// The inherited delete runs first, so repeating AddNew for the same HItemID
				// replaces the row rather than adding another.
				this.DeleteByID (oModel.HItemID); 
				// HItemID and HProcID are written unquoted as numbers, while the three codes are
				// quoted with doubled single quotes and null written as empty.
				oCn.RunProc("Insert into "+ MvarItemKey +
					"  (HItemID,HNumber,HhgNumber,HBarCode,HProcID)  Values(" 
					+oModel .HItemID +",'"
					+(oModel .HNumber ?? "").Replace("'", "''") +"','"
					+(oModel.HhgNumber ?? "").Replace("'", "''") +"','"
					+(oModel.HBarCode ?? "").Replace("'", "''") +"',"
					+oModel.HProcID  +")",
					ref ClsPub.sExeReturnInfo); 
					
				oCn.Commit() ;
				return true;
			}
			catch(Exception ex)
			{
				oCn.RollBack(); 
				throw(ex);
			}

		}
	}
}
