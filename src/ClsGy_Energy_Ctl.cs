/*
 * Writes records of the Gy_Energy table, whose rows form a tree through HParentID. AddNew and
 * ModifyByID take their values from oModel and run all their statements in one transaction on oCn.
 * Each then clears HEndflag on the parent row, so a node that has a child is not left flagged as
 * an end node. Any exception rolls the transaction back and is rethrown. ModifyByID needs
 * HOldNumber set first, and HavParentCode checks whether another active row already uses a number.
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
	public class ClsGy_Energy_Ctl : ClsGy_Base_Ctl
	{
		private ClsCN oCn=new ClsCN();
 
		//基类模型属性
		public Model.ClsGy_Energy_Model oModel=new ClsGy_Energy_Model();
		/// <summary>
		/// Number the record had before editing; ModifyByID passes it to h_p_Gy_UpdateNumber, and
		/// if it is null only a period is sent.
		/// </summary>
		public string HOldNumber;
		public ClsGy_Energy_Ctl()
		{
			MvarItemKey="Gy_Energy"; 
			MvarReportTitle="能源项目设置";
			oModel=new Model.ClsGy_Energy_Model();
		}

		/// <summary>
		/// Doubles single quotes so the value fits in a quoted literal; a null result concatenates
		/// as an empty string, giving ''.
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
               // Booleans are written as 1 or 0, and HItemID is left out of the column list.
               oCn.RunProc("Insert into "+MvarItemKey+"  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark)  Values('"+SqlText(oModel.HNumber)+"','"+SqlText(oModel.HName)+"','"+SqlText(oModel.HHelpCode)+"','"+SqlText(oModel.HShortNumber)
                   +"',"+oModel.HParentID.ToString()+","+oModel.HLevel.ToString()+","+Convert.ToString( (oModel.HEndFlag? 1: 0) )+","+Convert.ToString( (oModel.HStopflag? 1: 0) )+",'"+SqlText(oModel.HRemark)+"')",ref ClsPub.sExeReturnInfo);
               // Runs after the insert in the same transaction; if HParentID matches no row,
               // nothing changes.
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
               oCn.RunProc("Update "+MvarItemKey+" set  HNumber='"+SqlText(oModel.HNumber)+"',HName='"+SqlText(oModel.HName)+"',HShortNumber='"+SqlText(oModel.HShortNumber)+"',HHelpCode='"+SqlText(oModel.HHelpCode)+"',HLevel="+ oModel.HLevel.ToString()+",HParentID="+oModel.HParentID.ToString()+",HEndflag="+Convert.ToString( (oModel.HEndFlag? 1: 0) )+",HStopflag="+Convert.ToString( (oModel.HStopflag? 1: 0) )+",HRemark= '"+SqlText(oModel.HRemark)+"' Where HItemID="+sItemID+"",ref ClsPub.sExeReturnInfo);
               // Both numbers get a period appended, e.g. new 01.02 and old 01.03 are sent as
               // '01.02.' and '01.03.'.
               oCn.RunProc("exec h_p_Gy_UpdateNumber '"+MvarItemKey+"','"+SqlText(oModel.HNumber)+".','"+SqlText(HOldNumber)+".'",ref ClsPub.sExeReturnInfo);
               // Comes after the row update, so the parent is the one named by the new HParentID.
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
				// Side effect: the first matching row's HItemID overwrites oModel.HItemID.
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
