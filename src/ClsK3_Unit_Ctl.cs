/*
 * Saves a unit's extension data to K3_Unit_Extend by deleting any row with the model's HItemID and
 * inserting a fresh one. Both steps sit between BeginTran and Commit, and any exception triggers a
 * rollback and then a rethrow.
 */
using System;
using System.Data.SqlClient;
using Pub_Class;
using DBUtility;
namespace DAL
{
	public class ClsK3_Unit_Ctl : ClsGy_Base_Ctl 
	{
		public ClsK3_Unit_Ctl()
		{
			MvarItemKey ="K3_Unit_Extend" ;
			MvarReportTitle ="计量单位设置";
			oModel =new Model.ClsK3_Unit_Model();
		}

		public Model.ClsK3_Unit_Model oModel;
		private SQLHelper.ClsCN oCn=new SQLHelper.ClsCN();



		public override bool AddNew() 
		{
			try
			{
				oCn.BeginTran (); 
				// Deleting first means that calling AddNew twice with the same HItemID leaves a
				// single row; DeleteByID comes from the base class.
				this.DeleteByID (oModel.HItemID); 
				oCn.RunProc("Insert into "+ MvarItemKey + "  (HItemID,HNumber,HhgNumber,HBarCode)  Values(" 
					+oModel .HItemID +",'"
					+(oModel .HNumber ?? "").Replace("'", "''") +"','"
					+(oModel.HhgNumber ?? "").Replace("'", "''") +"','"
					+(oModel.HBarCode ?? "").Replace("'", "''") +"')",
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
