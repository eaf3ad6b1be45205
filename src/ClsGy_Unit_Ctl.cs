using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Model;
using Pub_Class;
using SQLHelper;
using DBUtility;

namespace DAL
{
	/// <summary>
	/// Edits the unit-of-measure table; oModel holds the row to write and HOldNumber the code it
	/// had before an edit.
	/// </summary>
	public class ClsGy_Unit_Ctl : DBUtility.ClsGy_Base_Ctl
	{
		private SQLHelper.ClsCN oCn  = new SQLHelper.ClsCN();
		public Model.ClsGy_Unit_Model oModel  = new Model.ClsGy_Unit_Model();
		public string HOldNumber;
		public ClsGy_Unit_Ctl()
		{
			MvarItemKey= "Gy_Unit";
			MvarReportTitle="计量单位设置";
			oModel= new Model.ClsGy_Unit_Model();
		}
		/// <summary>
		/// Doubles single quotes so text can sit inside a quoted SQL literal, e.g. O'Neil becomes
		/// O''Neil; null stays null and is concatenated as nothing, giving ''.
		/// </summary>
		private static string SqlStr(string sValue)
		{
			return sValue == null ? null : sValue.Replace("'", "''");
		}
		///<summary>
		///增加新记录
		///</summary>
		public override bool AddNew()
		{
			try
			{
				// The insert and the parent flag update share one transaction so a new child never
				// exists while its parent is still marked as a leaf.
				oCn.BeginTran();
				oCn.RunProc("Insert into " +MvarItemKey+ "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark,HRate,HStandard)  Values('"+SqlStr(oModel.HNumber)+"','"+SqlStr(oModel.HName)+"','"+SqlStr(oModel.HHelpCode)+"','"+SqlStr(oModel.HShortNumber)+"',"+oModel.HParentID+","+oModel.HLevel+","+Convert.ToString(oModel.HEndFlag ? 1 : 0)+","+Convert.ToString(oModel.HStopflag ? 1 : 0)+",'"+SqlStr(oModel.HRemark)+"',"+oModel.HRate+","+ClsPub.BoolToString(oModel.HStandard)+")",ref ClsPub.sExeReturnInfo);
				
				// A parent with a child can no longer be a leaf, so its HEndflag is cleared; with
				// a top-level HParentID no row may match and nothing changes.
				oCn.RunProc("Update "+MvarItemKey+" set HEndflag=0 where HItemID="+oModel.HParentID,ref ClsPub.sExeReturnInfo);
				oCn.Commit();
				return true;
			}
			catch(Exception ex)
			{
				// Any failure undoes both statements before the exception is passed on to the
				// caller.
				oCn.RollBack();
				throw ex;
			}
		}
		///<summary>
		///根据内码修改记录
		///</summary>
		///<param name="sItemID">记录内码</param>
		public override bool ModifyByID( long sItemID)
		{
			try
			{
				oCn.BeginTran();
				oCn.RunProc("Update "+MvarItemKey+" set  HNumber='"+SqlStr(oModel.HNumber)+"',HName='"+SqlStr(oModel.HName)+"',HShortNumber='"+SqlStr(oModel.HShortNumber)+"',HHelpCode='"+SqlStr(oModel.HHelpCode)+"',HLevel="+oModel.HLevel+",HParentID="+oModel.HParentID+",HEndflag="+Convert.ToString(oModel.HEndFlag ? 1 : 0)+",HStopflag="+Convert.ToString(oModel.HStopflag ? 1 : 0)+",HRate="+oModel.HRate+",HStandard="+ClsPub.BoolToString(oModel.HStandard)+",HRemark= '"+SqlStr(oModel.HRemark)+"' Where HItemID=" +sItemID,ref ClsPub.sExeReturnInfo);
				// Both codes get a trailing dot so the procedure is handed prefixes, e.g. 01. and
				// 02.; without the dot, 01 would also match 010.
				oCn.RunProc("exec h_p_Gy_UpdateNumber '"+MvarItemKey+"','"+SqlStr(oModel.HNumber)+".','"+SqlStr(HOldNumber)+".'",ref ClsPub.sExeReturnInfo);
				// Runs after the edit so a node moved under a new parent turns that parent into a
				// non-leaf.
				oCn.RunProc("Update "+MvarItemKey+" set HEndflag=0 where HItemID="+oModel.HParentID,ref ClsPub.sExeReturnInfo);
				oCn.Commit();
				return true;
			}
			catch(Exception ex)
			{
				oCn.RollBack();
				throw ex;
			}
			
		}
		///<summary>
		///根据编号及内码是否有上级
		///</summary>
		///<param name="sCode">编号</param>
		///<param name="sItemID">记录内码</param>
		public override bool HavParentCode( string sCode,long sItemID)
		{
			DataSet Ds;
			try
			{
				Ds= oCn.RunProcReturn("Select * from "+MvarItemKey+" Where HStopflag=0 and HNumber='"+SqlStr(sCode)+"' and HItemID<>"+sItemID+"",MvarItemKey,ref ClsPub.sExeReturnInfo);
				if (Ds.Tables[0].Rows.Count== 0)
				{
					return false;
				}
				else
				{
					oModel.HItemID = Convert.ToInt64( Ds.Tables[0].Rows[0]["HItemID"]);
				}
				return true;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
