/*
 * Loads one Gy_UnitGroup record into omodel for display and lookup. The constructor sets the table
 * key and the list query. GetInfoByID and GetInfoByNumber run a Select * on the table named by
 * MvarItemKey and, when a row is found, pass the DataSet to GetInfo, which fills a new model from
 * the first row. A false result means no row matched.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Pub_Class;
using Pub_Control;
using Model;
using SQLHelper;
using DBUtility;

namespace DAL 
{
	public class ClsGy_UnitGroup_View : ClsGy_Base_View
	{
     
		   /// <summary>
		   /// Gets a new instance on each successful GetInfo, so values never leak from a previous
		   /// load.
		   /// </summary>
		   public ClsGy_UnitGroup_Model omodel=new ClsGy_UnitGroup_Model();
			private ClsCN oCn=new ClsCN();
      
			/// <summary>
			/// SQLName lists active rows (HStopflag=0) only, ordered by HItemID, with display
			/// aliases on the number and name columns.
			/// </summary>
			public ClsGy_UnitGroup_View()
				{
					MvarReportTitle="计量单位组设置";
					MvarItemKey="Gy_UnitGroup";
					//构造查询容器sql语句
					SQLName="Select HItemID,HNumber 计量单位组代码,HName 计量单位组 from Gy_UnitGroup where HStopflag=0 Order by HItemID ";
				}
       #region IDispose 成员

       public void Dispose()
       {
           GC.SuppressFinalize(this);
       }

       #endregion
       /// <summary>
       /// Doubles each single quote so the value fits inside a quoted literal, e.g. kg'm becomes
       /// kg''m; null stays null.
       /// </summary>
       private static string SqlText(string sValue)
       {
           return sValue==null? null: sValue.Replace("'","''");
       }
       public override bool GetInfoByID(long sItemID)
       {
           DataSet oDs;
           try
           {
               oDs=oCn.RunProcReturn("Select * from "+MvarItemKey+" Where HItemID='"+sItemID+"'",MvarItemKey,ref ClsPub.sExeReturnInfo);
               if(oDs.Tables[0].Rows.Count==0) return false;
               return GetInfo(oDs);
           }
           catch(Exception e)
           {
               throw e;
           }
       }
       public override bool GetInfoByNumber(string sNumber)
       {
           DataSet oDs;
           try
           {
               oDs=oCn.RunProcReturn("Select * from "+MvarItemKey+" Where HNumber='"+SqlText(sNumber)+"'",MvarItemKey,ref ClsPub.sExeReturnInfo);
               // No match returns false and leaves omodel unchanged.
               if(oDs.Tables[0].Rows.Count==0) return false;
               return GetInfo(oDs);
           }
           catch(Exception e)
           {
               throw e;
           }
       }
       /// <summary>
       /// Reads Rows[0] only; extra rows from a repeated number are ignored.
       /// </summary>
       public override bool GetInfo(DataSet Ds)
       {
           try
           {
               omodel=new ClsGy_UnitGroup_Model();
               omodel.HItemID=ClsPub.isLong(Ds.Tables[0].Rows[0]["HItemID"]);
               omodel.HNumber=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HNumber"]);
               omodel.HName=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HName"]);
               omodel.HShortNumber=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HShortNumber"]);
               omodel.HParentID=ClsPub.isLong(Ds.Tables[0].Rows[0]["HParentID"]);
               omodel.HLevel=ClsPub.isLong(Ds.Tables[0].Rows[0]["HLevel"]);
               omodel.HEndFlag=ClsPub.isBool(Ds.Tables[0].Rows[0]["HEndFlag"]);
               omodel.HStopflag=ClsPub.isBool(Ds.Tables[0].Rows[0]["HStopflag"]);
               omodel.HRemark=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HRemark"]);
               // A column missing from the result makes the DataRow indexer throw, and the catch
               // rethrows it.
               omodel.HHelpCode=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HHelpCode"]);

		
               return true;
           }
           catch(Exception ls_e)
           {
               throw ls_e;
           }
       }
   }
}
