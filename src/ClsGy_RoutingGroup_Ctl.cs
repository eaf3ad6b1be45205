/*
 * Writes records of the Gy_RoutingGroup table, whose rows form a tree through HParentID. AddNew
 * and ModifyByID read their values from oModel and run their statements in one transaction on oCn,
 * committing only after every statement has run. Each then clears HEndflag on the parent so a node
 * with a child is no longer flagged as an end node. A failure rolls back and rethrows.
 * HavParentCode looks for another active row that uses the same number.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Pub_Class;
using Pub_Control;
using Model;
using SQLHelper;
using DBUtility;

namespace DAL 
{
	public class ClsGy_RoutingGroup_Ctl : ClsGy_Base_Ctl
	{
		private ClsCN oCn=new ClsCN();
 
		//基类模型属性
		public Model.ClsGy_RoutingGroup_Model oModel=new ClsGy_RoutingGroup_Model();
		/// <summary>
		/// Pre-edit number; must be set before ModifyByID, which sends it to h_p_Gy_UpdateNumber,
		/// and if it is null only a period is passed.
		/// </summary>
		public string HOldNumber;
		public ClsGy_RoutingGroup_Ctl()
		{
			MvarItemKey="Gy_RoutingGroup"; 
			MvarReportTitle="工艺路线大类设置";
			oModel=new Model.ClsGy_RoutingGroup_Model();
		}

		/// <summary>
		/// Doubles single quotes so text fits a quoted literal; when the result is null it
		/// concatenates as an empty string, giving ''.
		/// </summary>
		private static string SqlText(string sValue)
		{
			return sValue==null? null: sValue.Replace("'","''");
		}

       #region 增加基本信息
       public override bool AddNew()
       {
           try
           {
               oCn.BeginTran();
               // HItemID is not in the column list; flags are written as 1 or 0.
               oCn.RunProc("Insert into "+MvarItemKey+"  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark)  Values('"+SqlText(oModel.HNumber)+"','"+SqlText(oModel.HName)+"','"+SqlText(oModel.HHelpCode)+"','"+SqlText(oModel.HShortNumber)
                   +"',"+oModel.HParentID.ToString()+","+oModel.HLevel.ToString()+","+Convert.ToString( (oModel.HEndFlag? 1: 0) )+","+Convert.ToString( (oModel.HStopflag? 1: 0) )+",'"+SqlText(oModel.HRemark)+"')",ref ClsPub.sExeReturnInfo);
               // Same transaction as the insert; a HParentID that matches no row updates nothing.
               oCn.RunProc("Update "+MvarItemKey+" set HEndflag=0 where HItemID="+oModel.HParentID+"",ref ClsPub.sExeReturnInfo);
               oCn.Commit();
               return true;
           }
           catch( Exception e)
           {
               oCn.RollBack();
               throw e;
           }
       }
       #endregion
       #region 根据ID修改记录
       public override bool ModifyByID(long sItemID)
       {
           try
           {
               oCn.BeginTran();
               oCn.RunProc("Update "+MvarItemKey+" set  HNumber='"+SqlText(oModel.HNumber)+"',HName='"+SqlText(oModel.HName)+"',HShortNumber='"+SqlText(oModel.HShortNumber)+"',HHelpCode='"+SqlText(oModel.HHelpCode)+"',HLevel="+ oModel.HLevel+",HParentID="+oModel.HParentID+",HEndflag="+Convert.ToString( (oModel.HEndFlag? 1: 0) )+",HStopflag="+Convert.ToString( (oModel.HStopflag? 1: 0) )+",HRemark= '"+SqlText(oModel.HRemark)+"' Where HItemID="+sItemID+"",ref ClsPub.sExeReturnInfo);
               // Both numbers are sent with a trailing period, e.g. new 02.01 and old 02.05 become
               // '02.01.' and '02.05.'.
               oCn.RunProc("exec h_p_Gy_UpdateNumber '"+MvarItemKey+"','"+SqlText(oModel.HNumber)+".','"+SqlText(HOldNumber)+".'",ref ClsPub.sExeReturnInfo);
               // Runs after the row update, so it clears the flag on the parent named by the new
               // HParentID.
               oCn.RunProc("Update "+MvarItemKey+" set HEndflag=0 where HItemID="+oModel.HParentID+"",ref ClsPub.sExeReturnInfo);
               oCn.Commit();
               return true;
           }
           catch (Exception e)
           {
               oCn.RollBack();
               throw e;
           }
       }
       #endregion
		public override bool HavParentCode(string sCode,long sItemID)
		{
			DataSet oDs;
			try
			{
				oDs=oCn.RunProcReturn("Select * from "+MvarItemKey+" Where HStopflag=0 and HNumber='"+ SqlText(sCode)+ "' and HItemID<>"+sItemID+"",MvarItemKey,ref ClsPub.sExeReturnInfo);
				if(oDs.Tables[0].Rows.Count==0) return false;
				// Side effect: the first match's HItemID overwrites oModel.HItemID.
				this.oModel.HItemID = Convert.ToInt64(oDs.Tables[0].Rows[0]["HItemID"]) ;
				return true;
			}
			catch(Exception e)
			{
				throw e;
			}
		}
	}
}
