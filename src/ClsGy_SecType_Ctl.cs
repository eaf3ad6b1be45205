/*
 * Writes Gy_SecType rows from the public oModel, which the caller fills before calling AddNew or
 * ModifyByID. Each write method opens a transaction on oCn and runs its statements in order. It
 * commits on success, and on any exception it rolls back and rethrows. Both write methods also set
 * HEndflag to 0 on the row whose HItemID equals oModel.HParentID. HavParentCode looks for another
 * active row that uses a given number.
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
	/// 服务类型操作数据类
	/// </summary>
	public class ClsGy_SecType_Ctl :ClsGy_Base_Ctl
	{
		private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
		public Model.ClsGy_SecType_Model oModel = new Model.ClsGy_SecType_Model();
		/// <summary>
		/// Set this to the record's number before editing; ModifyByID passes it to
		/// h_p_Gy_UpdateNumber together with the new number.
		/// </summary>
		public string HOldNumber;
		public ClsGy_SecType_Ctl()
		{
			MvarItemKey = "Gy_SecType";
			MvarReportTitle = "服务类型设置";
			oModel = new Model.ClsGy_SecType_Model();
		}
		
		public override bool AddNew()
		{
			try
			{
				oCn.BeginTran();

				// Single quotes in text values are doubled and null becomes an empty string. The
				// two flags become 1 or 0, so HEndFlag true with HStopflag false writes 1,0.
				oCn.RunProc("Insert into " + MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark)  Values('"+ (oModel.HNumber ?? "").Replace("'", "''") + "','" + (oModel.HName ?? "").Replace("'", "''") + "','" + (oModel.HHelpCode ?? "").Replace("'", "''") + "','" + (oModel.HShortNumber ?? "").Replace("'", "''") + "'," + oModel.HParentID.ToString() + "," + oModel.HLevel.ToString() + "," + Convert.ToString(oModel.HEndFlag?1:0) + "," + Convert.ToString(oModel.HStopflag?1:0) + ",'" + (oModel.HRemark ?? "").Replace("'", "''") + "')" ,ref Pub_Class.ClsPub.sExeReturnInfo);
				// With HParentID 0, this updates no row unless some row has HItemID 0.
				oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID  ,ref Pub_Class.ClsPub.sExeReturnInfo);
								
				oCn.Commit();

				return true;
			}
			catch (Exception Ex)
			{
				oCn.RollBack();
				throw (Ex);
			}
		}
	
		public override bool ModifyByID(long sItemID)
		{
			try
			{
				oCn.BeginTran();

				oCn.RunProc("Update " + MvarItemKey + " set  HNumber='"+ (oModel.HNumber ?? "").Replace("'", "''") + "',HName='" + (oModel.HName ?? "").Replace("'", "''") + "',HShortNumber='" + (oModel.HShortNumber ?? "").Replace("'", "''") +"',HHelpCode='"+ (oModel.HHelpCode ?? "").Replace("'", "''") + "',HLevel=" + oModel.HLevel.ToString () +",HParentID=" + oModel.HParentID.ToString() + ",HEndflag=" + Convert.ToString(oModel.HEndFlag?1:0) + ",HStopflag=" + Convert.ToString(oModel.HStopflag?1:0) + ",HRemark= '" + (oModel.HRemark ?? "").Replace("'", "''") + "' Where HItemID=" + sItemID  ,ref Pub_Class.ClsPub.sExeReturnInfo);
				// A dot is appended to both numbers, so new 01 and old 02 are sent as '01.' and
				// '02.'.
				oCn.RunProc("exec h_p_Gy_UpdateNumber '"+ MvarItemKey + "','" + (oModel.HNumber ?? "").Replace("'", "''") + ".','" + (HOldNumber ?? "").Replace("'", "''") + ".'" ,ref Pub_Class.ClsPub.sExeReturnInfo);
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID, ref Pub_Class.ClsPub.sExeReturnInfo);
				
				oCn.Commit();

				return true;
			}
			catch (Exception Ex)
			{
				oCn.RollBack();
				throw (Ex);
			}
		}

		public override bool HavParentCode(string sCode,long sItemID)
		{
			DataSet Ds;
			try
			{
				// HItemID<>sItemID keeps a record from matching its own number during an edit, and
				// stopped rows are ignored.
				Ds=oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HNumber='" + (sCode ?? "").Replace("'", "''") + "' and HItemID<>" + sItemID   ,MvarItemKey,ref Pub_Class.ClsPub.sExeReturnInfo);

				if (Ds.Tables[0].Rows.Count==0)
				{
					return false;
				}

				// On a match, oModel.HItemID is overwritten with the id of that other row.
				oModel.HItemID = Convert.ToInt64(Ds.Tables[0].Rows[0]["HItemID"]);

				return true;
			}
			catch (Exception Ex)
			{
				throw (Ex);
			}
		}
	}
}
