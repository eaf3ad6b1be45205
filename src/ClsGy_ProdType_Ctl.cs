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
	/// Edits production types as a tree; HOldNumber must hold the code from before an edit so child
	/// codes can be renumbered.
	/// </summary>
	public class ClsGy_ProdType_Ctl : DBUtility.ClsGy_Base_Ctl
	{
		private SQLHelper.ClsCN oCn  = new SQLHelper.ClsCN();
		public Model.ClsGy_ProdType_Model oModel  = new Model.ClsGy_ProdType_Model();
		public string HOldNumber;
		public ClsGy_ProdType_Ctl()
		{
			MvarItemKey= "Gy_ProdType";
			MvarReportTitle="生产类型设置";
			oModel= new Model.ClsGy_ProdType_Model();
		}
		/// <summary>
		/// Doubles apostrophes for SQL string literals; a null value becomes an empty literal.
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
				// The insert and the parent leaf-flag change commit or roll back together.
				oCn.BeginTran();
				oCn.RunProc("Insert into " +MvarItemKey+ "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark)  Values('"+SqlStr(oModel.HNumber)+"','"+SqlStr(oModel.HName)+"','"+SqlStr(oModel.HHelpCode)+"','"+SqlStr(oModel.HShortNumber)+"',"+oModel.HParentID+","+oModel.HLevel+","+Convert.ToString(oModel.HEndFlag ? 1 : 0)+","+Convert.ToString(oModel.HStopflag ? 1 : 0)+",'"+SqlStr(oModel.HRemark)+"')",ref ClsPub.sExeReturnInfo);
				// Adding a child means the parent can no longer be a leaf, so its HEndflag is set
				// to 0.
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
		///根据内码修改记录
		///</summary>
		///<param name="sItemID">记录内码</param>
		public override bool ModifyByID( long sItemID)
		{
			try
			{
				oCn.BeginTran();
				oCn.RunProc("Update "+MvarItemKey+" set  HNumber='"+SqlStr(oModel.HNumber)+"',HName='"+SqlStr(oModel.HName)+"',HShortNumber='"+SqlStr(oModel.HShortNumber)+"',HHelpCode='"+SqlStr(oModel.HHelpCode)+"',HLevel="+oModel.HLevel+",HParentID="+oModel.HParentID+",HEndflag="+Convert.ToString(oModel.HEndFlag ? 1 : 0)+",HStopflag="+Convert.ToString(oModel.HStopflag ? 1 : 0)+",HRemark= '"+SqlStr(oModel.HRemark)+"' Where HItemID=" +sItemID,ref ClsPub.sExeReturnInfo);
				// The trailing dots turn both codes into prefixes, e.g. A. to B., so that A1 is
				// not taken as a child of A.
				oCn.RunProc("exec h_p_Gy_UpdateNumber '"+MvarItemKey+"','"+SqlStr(oModel.HNumber)+".','"+SqlStr(HOldNumber)+".'",ref ClsPub.sExeReturnInfo);
				// Repeated after the renumbering so that a parent chosen during the edit also
				// loses its leaf flag.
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
