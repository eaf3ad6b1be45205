/*
 * Writes collector settings into the Gy_Collect table, where items form a tree by HParentID.
 * AddNew and ModifyByID build SQL text from the oModel fields, passing every string through
 * SafeSql. Each runs its statements in one transaction on oCn, and each also clears HEndflag on
 * the parent row. ModifyByID also needs HOldNumber to be set by the caller before it runs.
 * HavParentCode looks for another active row with a given number and leaves that row's id in
 * oModel.HItemID.
 */
using System;
using System.Data;
using DBUtility;
using SQLHelper;
using Pub_Class;
using Model;
namespace DAL
{
	/// <summary>
	/// 采集器设置
	/// </summary>
	/// <remarks>采集器设置</remarks>
	/// <group>Gy</group>
	public class ClsGy_Collect_Ctl : DBUtility.ClsGy_Base_Ctl
	{
		//老编码
		public string HOldNumber;

		//数据库连接
		private ClsCN oCn=new ClsCN();
		
		#region "数据模型"
		/// <summary>
		/// 数据模型
		/// </summary>
		/// <remarks>采集器设置</remarks>
		/// <group>Gy</group>
		public ClsGy_Collect_Model oModel=new ClsGy_Collect_Model();
		#endregion
		
		#region "构造函数"
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <remarks>采集器设置</remarks>
        public ClsGy_Collect_Ctl()
        {
            //物理表名
            MvarItemKey = "Gy_Collect";
            //报表标题
            MvarReportTitle = "采集器设置";
            //数据模型
            oModel = new ClsGy_Collect_Model();
        }
		#endregion

		//转义单引号
		private static string SafeSql(string sValue)
		{
			// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g.
			// O'Neil becomes O''Neil; null stays null, and concatenating null gives an empty
			// literal ''.
			return sValue == null ? null : sValue.Replace("'", "''");
		}
		
		#region "新增一条记录"
		/// <summary>
		/// 新增一条记录
		/// </summary>
		/// <remarks>采集器设置</remarks>
		/// <returns>true/false</returns>
		/// <group>Gy</group>
		public override bool AddNew()
		{
			// The insert and the parent update share one transaction, so the parent loses its leaf
			// flag only if the child row was written. Any failure rolls both back and rethrows, so
			// this method never returns false.
			try
			{
				//开始事务
				oCn.BeginTran();
				
				//增加记录
				oCn.RunProc("Insert into "+MvarItemKey+"  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark,HBuildingID)  Values('"+SafeSql(oModel.HNumber)+"','"+SafeSql(oModel.HName)+"','"+SafeSql(oModel.HHelpCode)+"','"+SafeSql(oModel.HShortNumber)+"',"+oModel.HParentID+","+oModel.HLevel+","+Convert.ToString(oModel.HEndFlag?1:0)+","+Convert.ToString(oModel.HStopflag?1:0)+",'"+SafeSql(oModel.HRemark)+"',"+oModel.HBuildingID+")",ref ClsPub.sExeReturnInfo);
				
                //更新父结点
				oCn.RunProc("Update "+MvarItemKey+" set HEndflag=0 where HItemID="+oModel.HParentID,ref ClsPub.sExeReturnInfo);
				
				//提交事务
				oCn.Commit();
				
				return true;
			}
			catch(Exception e)
			{
				//回滚事务
				oCn.RollBack();

				//抛出异常
				throw e;
			}
		}
		
		/// <summary>
		/// 修改一条记录
		/// </summary>
		/// <param name="sItemID">系统内码</param>
		/// <returns>true/false</returns>
		public override bool ModifyByID(long sItemID)
		{
			// HOldNumber must hold the record's previous number before this call. Both numbers get
			// a trailing dot, so for old 01 and new 02 the procedure receives '02.' and '01.'. As
			// in AddNew, all three statements commit together or roll back and rethrow.
			try
			{
				//开始事务
				oCn.BeginTran();
				
				//更新数据
				oCn.RunProc("Update "+MvarItemKey+" set  HNumber='"+SafeSql(oModel.HNumber)+"',HName='"+SafeSql(oModel.HName)+"',HShortNumber='"+SafeSql(oModel.HShortNumber)+"',HHelpCode='"+SafeSql(oModel.HHelpCode)+"',HLevel="+oModel.HLevel+",HParentID="+oModel.HParentID+",HEndflag="+Convert.ToString(oModel.HEndFlag?1:0)+",HStopflag="+Convert.ToString(oModel.HStopflag?1:0)+",HBuildingID="+oModel.HBuildingID+",HRemark= '"+SafeSql(oModel.HRemark)+"' Where HItemID="+sItemID,ref ClsPub.sExeReturnInfo);
				
                //更新编码
                oCn.RunProc("exec h_p_Gy_UpdateNumber '" + MvarItemKey + "','" + SafeSql(oModel.HNumber) + ".','" + SafeSql(HOldNumber) + ".'", ref ClsPub.sExeReturnInfo);

                //更新父结点
				oCn.RunProc("Update "+MvarItemKey+" set HEndflag=0 where HItemID="+oModel.HParentID,ref ClsPub.sExeReturnInfo);

				//提交事务
				oCn.Commit();

				return true;
			}
			catch(Exception e)
			{
				//回滚事务
				oCn.RollBack();

				//抛出异常
				throw e;
			}
        }
		
		#region 是否存在父结点编码

		/// <summary>
		/// 判断是否存在父结点编码
		/// </summary>
		/// <param name="sCode">编码</param>
		/// <param name="sItemID">系统内码</param>
		/// <returns>true/false</returns>
		public override bool HavParentCode(string sCode, long sItemID) 
		{
			// A match must be active (HStopflag=0) and must have an id other than sItemID, so the
			// record passed in never matches itself.
			try
			{
				
				//在数据库中查询信息
				DataSet sDs=oCn.RunProcReturn("Select * from "+MvarItemKey+" Where HStopflag=0 and HNumber='"+SafeSql(sCode)+"' and HItemID<>"+sItemID,MvarItemKey,ref ClsPub.sExeReturnInfo);
				
				//是否存在
				if (sDs.Tables[0].Rows.Count==0)
				{
					//不存在,返回假
					return false;
				}
				// As a side effect, the first matching row's id is left in oModel.HItemID for the
				// caller.
				oModel.HItemID=Convert.ToInt64(sDs.Tables[0].Rows[0]["HItemID"]);
				//存在,返回真
				return true;
			}
			catch(Exception e)
			{
				//抛出异常
				throw e;
			}
		}
		#endregion
		
		#endregion
	}
}
