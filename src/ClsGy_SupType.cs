/*
 * Pairs a reader and a writer for the Gy_SupType table, both keyed by the same MvarItemKey.
 * ClsGy_SupType_View fetches a row by id or number, copies the first result into a fresh omodel,
 * and returns false when nothing matches. ClsGy_SupType_Ctl takes values from its oModel and
 * inserts or updates a row inside a transaction on its own oCn. After an update it calls
 * h_p_Gy_UpdateNumber, and after either write it sets HEndflag to 0 on the parent row. Each class
 * holds its own model and oCn, so the View sees a Ctl write only after it queries again.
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
	/// 供应商分类查询视图
	/// </summary>
	public class ClsGy_SupType_View :ClsGy_Base_View
	{
		public Model.ClsGy_SupType_Model omodel = new Model.ClsGy_SupType_Model();
		private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();

		public ClsGy_SupType_View()
		{
			MvarReportTitle = "供应商分类设置";
			MvarItemKey = "Gy_SupType";
            // HStopflag=0 drops stopped categories from the list.
            SQLName = "Select HItemID,HNumber 供应商分类代码,HName 供应商分类 from Gy_SupType where HStopflag=0 Order by HItemID ";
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
				// The id is written inside quotes, for example HItemID='12'.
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
	
		public override bool GetInfo(DataSet Ds)
		{
			try
			{
				// GetInfo assumes Ds has at least one row; the two lookups above call it only
				// after checking the row count.
				omodel=new Model.ClsGy_SupType_Model();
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
				return true;
			}
			catch (Exception Ex)
			{
				throw (Ex);
			}
		}
	}
	/// <summary>
	/// 供应商分类操作数据类
	/// </summary>
	public class ClsGy_SupType_Ctl :ClsGy_Base_Ctl
	{
		private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        public Model.ClsGy_SupType_Model oModel = new Model.ClsGy_SupType_Model();
		/// <summary>
		/// This class never changes HOldNumber, so the caller sets it before ModifyByID. A null
		/// value is sent as an empty string followed by a dot.
		/// </summary>
		public string HOldNumber;
		public ClsGy_SupType_Ctl()
		{
			MvarItemKey = "Gy_SupType";
			MvarReportTitle = "供应商分类设置";
			oModel = new Model.ClsGy_SupType_Model();
		}
		
		public override bool AddNew()
		{
			try
			{
				// The insert and the parent update run between BeginTran and Commit, and an
				// exception in either sends control to RollBack.
				oCn.BeginTran();

				oCn.RunProc("Insert into " + MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark)  Values('"+ (oModel.HNumber ?? "").Replace("'", "''") + "','" + (oModel.HName ?? "").Replace("'", "''") + "','" + (oModel.HHelpCode ?? "").Replace("'", "''") + "','" + (oModel.HShortNumber ?? "").Replace("'", "''") + "'," + oModel.HParentID.ToString() + "," + oModel.HLevel.ToString() + "," + Convert.ToString(oModel.HEndFlag?1:0) + "," + Convert.ToString(oModel.HStopflag?1:0) + ",'" + (oModel.HRemark ?? "").Replace("'", "''") + "')" ,ref Pub_Class.ClsPub.sExeReturnInfo);
				// The parent update runs after the insert, so a failed insert skips it.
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

				// The row is chosen by sItemID, not by oModel.HItemID, so the model's id does not
				// decide which row changes.
				oCn.RunProc("Update " + MvarItemKey + " set  HNumber='"+ (oModel.HNumber ?? "").Replace("'", "''") + "',HName='" + (oModel.HName ?? "").Replace("'", "''") + "',HShortNumber='" + (oModel.HShortNumber ?? "").Replace("'", "''") +"',HHelpCode='"+ (oModel.HHelpCode ?? "").Replace("'", "''") + "',HLevel=" + oModel.HLevel.ToString () +",HParentID=" + oModel.HParentID.ToString() + ",HEndflag=" + Convert.ToString(oModel.HEndFlag?1:0) + ",HStopflag=" + Convert.ToString(oModel.HStopflag?1:0) + ",HRemark= '" + (oModel.HRemark ?? "").Replace("'", "''") + "' Where HItemID=" + sItemID  ,ref Pub_Class.ClsPub.sExeReturnInfo);
				// This runs after the row already carries its new number. Both arguments end in a
				// dot, for example '0101.' and '0102.'.
				oCn.RunProc("exec h_p_Gy_UpdateNumber '"+ MvarItemKey + "','" + (oModel.HNumber ?? "").Replace("'", "''") + ".','" + (HOldNumber ?? "").Replace("'", "''") + ".'" ,ref Pub_Class.ClsPub.sExeReturnInfo);
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID, ref Pub_Class.ClsPub.sExeReturnInfo);
				
				oCn.Commit();

				return true;
			}
			catch (Exception Ex)
			{
				// Rolling back before rethrowing undoes the row update and any earlier statement
				// in this call.
				oCn.RollBack();
				throw (Ex);
			}
		}

		public override bool HavParentCode(string sCode,long sItemID)
		{
			DataSet Ds;
			try
			{
				// For a new record, pass an sItemID that no row has, so that every active row with
				// the code counts as a match.
				Ds=oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HNumber='" + (sCode ?? "").Replace("'", "''") + "' and HItemID<>" + sItemID   ,MvarItemKey,ref Pub_Class.ClsPub.sExeReturnInfo);

				if (Ds.Tables[0].Rows.Count==0)
				{
					return false;
				}
								
				// The matching id is left in oModel.HItemID for the caller to read.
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
