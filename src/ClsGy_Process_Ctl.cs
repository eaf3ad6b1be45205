using System;
using System.Data;
using Model;
using Pub_Class;
using SQLHelper;
using DBUtility;

namespace DAL
{
	/// <summary>
	/// Edits process steps, with extra fields beyond the shared tree columns; HOldNumber must be
	/// set before an edit.
	/// </summary>
	public class ClsGy_Process_Ctl : DBUtility.ClsGy_Base_Ctl
	{
		private SQLHelper.ClsCN oCn  = new SQLHelper.ClsCN();
		public Model.ClsGy_Process_Model oModel  = new Model.ClsGy_Process_Model();
		public string HOldNumber;
		public ClsGy_Process_Ctl()
		{
			MvarItemKey= "Gy_Process";
			MvarReportTitle="工序设置";
			oModel= new Model.ClsGy_Process_Model();
		}
		/// <summary>
		/// Escapes single quotes for embedding in SQL; null gives an empty quoted value.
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
				// Transaction keeps the new step and its parent's leaf flag consistent.
				oCn.BeginTran();
				// Booleans are stored as 1 or 0, and numeric fields are written without quotes, so
				// they must already be valid numbers.
				oCn.RunProc("Insert into " +MvarItemKey+ "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HTypeFlow,HTypeCount,HDeptNumber,HSNo,HLevel,HEndFlag,HStopflag,HRemark,HDeptID,HBarCode,HProcessID_K3,HBillSubType,HAutoTrunFlag,HFixPrice,HOverFixPrice,HProcMulID)  Values('"+SqlStr(oModel.HNumber)+"','"+SqlStr(oModel.HName)+"','"+SqlStr(oModel.HHelpCode)+"','"+SqlStr(oModel.HShortNumber)+"',"+oModel.HParentID+","+Convert.ToString(oModel.HTypeFlow ? 1 : 0)+","+Convert.ToString(oModel.HTypeCount ? 1 : 0)+",'"+SqlStr(oModel.HDeptNumber)+"',"+oModel.HSNo+","+oModel.HLevel+","+Convert.ToString(oModel.HEndFlag ? 1 : 0)+","+Convert.ToString(oModel.HStopflag ? 1 : 0)+",'"+SqlStr(oModel.HRemark)+"',"+oModel.HDeptID+",'"+SqlStr(oModel.HBarCode)+"',"+oModel.HProcessID_K3+",'"+SqlStr(oModel.HBillSubType)+"',"+Convert.ToString(oModel.HAutoTrunFlag ? 1 : 0)+","+oModel.HFixPrice+","+oModel.HOverFixPrice+","+oModel.HProcMulID+")",ref ClsPub.sExeReturnInfo);
				// Clears the parent's leaf flag now that it has a child.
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
			oCn.RunProc("Update "+MvarItemKey+" set  HNumber='"+SqlStr(oModel.HNumber)+"',HName='"+SqlStr(oModel.HName)+"',HShortNumber='"+SqlStr(oModel.HShortNumber)+"',HHelpCode='"+SqlStr(oModel.HHelpCode)+"',HLevel="+oModel.HLevel+",HParentID="+oModel.HParentID+",HSNo="+oModel.HSNo+",HDeptID="+oModel.HDeptID+",HProcessID_K3="+oModel.HProcessID_K3+",HBillSubType='"+SqlStr(oModel.HBillSubType)+"',HDeptNumber='"+SqlStr(oModel.HDeptNumber)+"',HBarCode='"+SqlStr(oModel.HBarCode)+"',HProcMulID="+oModel.HProcMulID+",HFixPrice="+oModel.HFixPrice+",HOverFixPrice="+oModel.HOverFixPrice+",HEndflag="+Convert.ToString(oModel.HEndFlag ? 1 : 0)+",HStopflag="+Convert.ToString(oModel.HStopflag ? 1 : 0)+",HTypeFlow="+Convert.ToString(oModel.HTypeFlow ? 1 : 0)+",HTypeCount="+Convert.ToString(oModel.HTypeCount ? 1 : 0)+",HAutoTrunFlag="+Convert.ToString(oModel.HAutoTrunFlag ? 1 : 0)+",HRemark= '"+SqlStr(oModel.HRemark)+"' Where HItemID=" +sItemID,ref ClsPub.sExeReturnInfo);
				// Child codes are renumbered by prefix; the added dots stop 01 from matching 010.
				oCn.RunProc("exec h_p_Gy_UpdateNumber '"+MvarItemKey+"','"+SqlStr(oModel.HNumber)+".','"+SqlStr(HOldNumber)+".'",ref ClsPub.sExeReturnInfo);
				// Runs after the renumbering; it marks the current parent as non-leaf even if the
				// node was moved.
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
