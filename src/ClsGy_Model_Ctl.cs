/*
 * Writes spec-model records to Gy_Model. AddNew inserts a row built from oModel, ModifyByID
 * rewrites one row by ID, and HavParentCode checks whether a code belongs to a different active
 * row. Inserts and updates are bracketed by BeginTran and Commit on the private connection; on any
 * exception they roll back and then rethrow. Callers fill oModel before writing. For an edit, they
 * also set HOldNumber, which is passed to h_p_Gy_UpdateNumber together with the new code.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Pub_Class;
using DBUtility;
namespace DAL
{
	public class ClsGy_Model_Ctl: ClsGy_Base_Ctl 
	{
		public ClsGy_Model_Ctl ()
		{
			MvarItemKey ="Gy_Model" ;
			MvarReportTitle ="规格型号设置";
			oModel =new Model.ClsGy_Model_Model();
		}
		/// <summary>
		/// Only ModifyByID reads this field; a null value is sent as an empty string.
		/// </summary>
		public string HOldNumber ;
		public Model.ClsGy_Model_Model oModel = new Model.ClsGy_Model_Model()   ;
		private SQLHelper.ClsCN oCn =new SQLHelper.ClsCN();

		public override bool AddNew() 
		{
			try
			{
				oCn.BeginTran (); 
				// HItemID is not in the column list. Booleans are written as 1 or 0, and HParentID
				// and HLevel go in unquoted.
				oCn.RunProc("Insert into "+ MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark)  Values('" 
					+(oModel .HNumber ?? "").Replace("'", "''") +"','"
					+(oModel .HName ?? "").Replace("'", "''") +"','"
					+(oModel.HHelpCode ?? "").Replace("'", "''") +"','"
					+(oModel.HShortNumber ?? "").Replace("'", "''") +"',"
					+oModel.HParentID .ToString()+","
					+oModel.HLevel .ToString() +","
					+Convert .ToString (oModel .HEndFlag ==true ? 1 : 0) +","
					+Convert .ToString (oModel .HStopflag ==true ? 1 : 0) +",'"
					+(oModel .HRemark ?? "").Replace("'", "''") +"')",
					ref ClsPub.sExeReturnInfo); 
					
				// Marks the parent as a non-end node. For example, adding a child with HParentID 5
				// sets HEndflag=0 on row 5. An HParentID of 0 updates only a row whose ID is 0, if
				// one exists.
				oCn.RunProc("Update " + MvarItemKey +" set HEndflag=0 where HItemID="+oModel .HParentID ,
					ref ClsPub.sExeReturnInfo);
					
				oCn.Commit() ;
				return true;
			}
			catch(Exception ex)
			{
				// The rollback runs before the rethrow, so a failure in either statement leaves no
				// half-applied change.
				oCn.RollBack(); 
				throw(ex);
			}

		}

		public override bool ModifyByID(long sItemID)
		{
			try
			{

				oCn.BeginTran (); 
				// Every editable column is overwritten from oModel, so fields the caller did not
				// fill replace stored values; null strings become empty.
				oCn.RunProc("Update "+ MvarItemKey + " set  HNumber='" 
					+(oModel .HNumber ?? "").Replace("'", "''") +"',HName='"
					+(oModel .HName ?? "").Replace("'", "''") +"',HShortNumber='"
					+(oModel.HShortNumber ?? "").Replace("'", "''") +"',HHelpCode='"
					+(oModel.HHelpCode ?? "").Replace("'", "''") 
					+"',HLevel="+oModel.HLevel .ToString() 
					+",HParentID="+oModel .HParentID.ToString() 
					+",HEndflag="+Convert .ToString ( oModel.HEndFlag==true ? 1 : 0 ) 
					+",HStopflag="+ Convert .ToString ( oModel.HStopflag ==true ? 1 : 0) 
					+",HRemark= '"+ (oModel .HRemark ?? "").Replace("'", "''") +"' Where HItemID="
					+sItemID ,ref ClsPub.sExeReturnInfo); 
					
				// A period is appended to both codes. For example, new code 01.02 and old code
				// 01.01 are sent as '01.02.' and '01.01.'.
				oCn.RunProc("exec h_p_Gy_UpdateNumber '" + MvarItemKey +"','"+ (oModel.HNumber ?? "").Replace("'", "''") +".','"+ (HOldNumber ?? "").Replace("'", "''") +".'" ,ref ClsPub.sExeReturnInfo); 

				// Only the current parent is marked as a non-end node; the previous parent's
				// HEndflag is left unchanged here.
				oCn.RunProc("Update " + MvarItemKey +" set HEndflag=0 where HItemID="+oModel .HParentID ,ref ClsPub.sExeReturnInfo); 


				oCn.Commit() ;
				return true;
			}
			catch(Exception ex)
			{
				oCn.RollBack(); 
				throw(ex);
			}

		}

		public override bool HavParentCode(string sCode, long sItemID)
		{
			DataSet ods ;
			try
			{
				// The row with ID sItemID is excluded so that a record does not match itself, and
				// stopped rows are ignored.
				ods = oCn.RunProcReturn("Select * from " + MvarItemKey  + " Where HStopflag=0 and HNumber='" + (sCode ?? "").Replace("'", "''") +"' and HItemID<>"+ sItemID  ,
					MvarItemKey ,ref ClsPub.sExeReturnInfo);
				if (ods.Tables[0].Rows.Count ==0)
				{
					return false ;            //无上级存在
				}
				else
				{
					// On a match, oModel.HItemID is overwritten with the found row's ID, so read
					// the current ID before calling this if it is still needed.
					oModel.HItemID = Convert.ToInt64(ods .Tables[0].Rows [0]["HItemID"]);
					return true;
				}

			}
			catch(Exception ex)
			{
				throw (ex);
			}
		}
	}
}
