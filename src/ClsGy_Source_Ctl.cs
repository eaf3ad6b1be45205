/*
 * Writes production-resource records to the Gy_Source table from the public oModel. AddNew inserts
 * a row, ModifyByID rewrites one row by id, and HavParentCode checks whether another active row
 * uses a code. Callers fill oModel, plus HOldNumber before ModifyByID, before calling. Each write
 * runs in a transaction on oCn and is rolled back when any step throws, before the exception is
 * rethrown. After either write, HEndflag is set to 0 on the row whose HItemID equals
 * oModel.HParentID.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Pub_Class;
namespace DAL
{
	/// <summary>
	/// 生产资源基础档案处理
	/// </summary>
	public class ClsGy_Source_Ctl:DBUtility.ClsGy_Base_Ctl
	{
		#region "属性及模块变量"
		SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
		public Model.ClsGy_Source_Model oModel=new Model.ClsGy_Source_Model();
		/// <summary>
		/// Holds the code as it was before editing. ModifyByID sends it, with a dot appended, to
		/// h_p_Gy_UpdateNumber next to the new code.
		/// </summary>
		public string HOldNumber;
		#endregion	

		#region "构造函数、析构函数及自动生成部分方法"
		public ClsGy_Source_Ctl()
		{
			MvarItemKey = "Gy_Source";
			MvarReportTitle="生产资源设置";
			oModel = new Model.ClsGy_Source_Model();
		}
        #endregion
		#region "实现DBUtility.ClsGy_Base_Ctl  基础档案数据处理接口"	
		/// <summary>
		/// 增加
		/// </summary>
		/// <returns></returns>
		public override bool AddNew()
		{
			// The insert and the parent update share one transaction. Text fields are escaped
			// through SqlStr and quoted, numeric fields are concatenated bare, and the two flags
			// become 1 or 0. HItemID is not in the column list.
			try
			{
				(oCn as SQLHelper.ClsSqlHelper).BeginTran();
				(oCn as SQLHelper.ClsSqlHelper).RunProc("Insert into "+ MvarItemKey +"  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HType,HRelationID,HCenterID,HEquipFileID_K3,HLevel,HEndFlag,HStopflag,HRemark,HProcID" +
					",HBarCode ,HWorkTimes,HMaxWorkTimes,HMinAdd,HClassCount" +
					") Values('"
					+ SqlStr(oModel.HNumber) + "','" + SqlStr(oModel.HName) + "','" + SqlStr(oModel .HHelpCode) + "','" + SqlStr(oModel.HShortNumber) + "'," + oModel.HParentID.ToString() +",'"+ SqlStr(oModel.HType) +"'," + oModel.HRelationID.ToString() +","+ oModel.HCenterID.ToString() +","+ oModel.HEquipFileID_K3.ToString() +","+ oModel.HLevel.ToString() + "," + Convert.ToString((oModel.HEndFlag == true ? 1 : 0))+ "," + Convert.ToString((oModel.HStopflag == true ? 1 : 0)) + ",'" + SqlStr(oModel.HRemark) + "'," + oModel.HProcID+ ",'" + SqlStr(oModel.HBarCode) + "'," + oModel.HWorkTimes + "," + oModel.HMaxWorkTimes +"," + oModel.HMinAdd +"," + oModel.HClassCount +")",ref ClsPub.sExeReturnInfo);
				(oCn as SQLHelper.ClsSqlHelper).RunProc("Update "+ MvarItemKey +" set HEndflag=0 where HItemID=" + oModel.HParentID,ref ClsPub.sExeReturnInfo);
				(oCn as SQLHelper.ClsSqlHelper).Commit();
				// This is the only normal exit, so callers see either true or an exception, never
				// false.
				return true;
			}
			catch (Exception sysError)
			{
				(oCn as SQLHelper.ClsSqlHelper).RollBack();
				// The rollback runs before the rethrow, so a failed parent update also undoes the
				// insert.
				throw sysError;
			}
		}
		/// <summary>
		/// 保存
		/// </summary>
		/// <returns></returns>
		public override bool ModifyByID(Int64 sItemID)
		{
			// Three statements run in order inside one transaction. First every editable column is
			// rewritten. Then h_p_Gy_UpdateNumber gets the table key, the new code and the old
			// code, each followed by a dot, so new 01.02 and old 01.03 are sent as '01.02.' and
			// '01.03.'. Finally the parent's HEndflag is set to 0; if HParentID matches no row,
			// that update changes nothing.
			try
			{
				(oCn as SQLHelper.ClsSqlHelper).BeginTran();
				(oCn as SQLHelper.ClsSqlHelper).RunProc("Update "+ MvarItemKey +" set  HNumber='" + SqlStr(oModel.HNumber) + "',HName='" + SqlStr(oModel.HName) + "',HShortNumber='" + SqlStr(oModel.HShortNumber) + "',HHelpCode='"
					+SqlStr(oModel.HHelpCode) + "',HLevel=" + oModel.HLevel.ToString() + ",HParentID=" + oModel.HParentID.ToString() + ",HProcID=" + oModel.HProcID.ToString() + ",HEquipFileID_K3=" + oModel.HEquipFileID_K3.ToString() + ",HRelationID=" + oModel.HRelationID.ToString()  + ",HCenterID=" + oModel.HCenterID.ToString() + ",HType='" + SqlStr(oModel.HType) + "',HBarCode='"+ SqlStr(oModel.HBarCode) + "',HWorkTimes=" + oModel.HWorkTimes + ",HMaxWorkTimes=" + oModel.HMaxWorkTimes + ",HMinAdd=" + oModel.HMinAdd  + ",HClassCount=" + oModel.HClassCount + ",HEndflag=" + Convert.ToString((oModel.HEndFlag == true ? 1 : 0))+ ",HStopflag=" + Convert.ToString((oModel.HStopflag == true ? 1 : 0)) +",HRemark= '" + SqlStr(oModel.HRemark) + "' Where HItemID=" + sItemID,ref ClsPub.sExeReturnInfo);
				(oCn as SQLHelper.ClsSqlHelper).RunProc("exec h_p_Gy_UpdateNumber '"+MvarItemKey +"','"+ SqlStr(oModel.HNumber) + ".','"+ SqlStr(HOldNumber) + ".'",ref ClsPub.sExeReturnInfo);
				(oCn as SQLHelper.ClsSqlHelper).RunProc("Update "+ MvarItemKey +" set HEndflag=0 where HItemID=" + oModel.HParentID,ref ClsPub.sExeReturnInfo);
				(oCn as SQLHelper.ClsSqlHelper).Commit();
				return true;
			}
			catch (Exception sysError)
			{
				(oCn as SQLHelper.ClsSqlHelper).RollBack();
				// Reached after RollBack, so none of the three statements stays applied.
				throw sysError;
			}
		}
		/// <summary>
		/// 检查同级资料中有无相同编码资料
		/// </summary>
		/// <param name="sCode">资料编号</param>
		/// <param name="sItemID">上级资料ID</param>
		public override bool HavParentCode(string sCode,Int64 sItemID)
		{
			try
			{
				// Searches the whole table, not only rows under one parent, for an active row
				// (HStopflag=0) with this code whose HItemID differs from sItemID. Passing the
				// record's own id while editing keeps it from matching itself.
				System.Data.DataSet Ds= (oCn as SQLHelper.ClsSqlHelper).RunProcReturn("Select * from "+ MvarItemKey +" Where HStopflag=0 and HNumber='" + SqlStr(sCode) + "' and HItemID<>" + sItemID +"",MvarItemKey,ref ClsPub.sExeReturnInfo);
				if (Ds.Tables[0].Rows.Count==0)
					return false;
				else
				{
					// On a hit, the clashing row's id overwrites oModel.HItemID, so a caller that
					// needs its own id must save it first.
					oModel.HItemID = System.Convert.ToInt64( Ds.Tables[0].Rows[0]["HItemID"]);
					return true;
				}
			}
			catch (Exception sysError)
			{
				throw sysError;
			}
		}
		#endregion
		/// <summary>
		/// 转义SQL字符串中的单引号
		/// </summary>
		private static string SqlStr(object sValue)
		{
			// Escapes single quotes by doubling them; a null value becomes an empty string.
			return Convert.ToString(sValue).Replace("'", "''");
		}
	}
}
