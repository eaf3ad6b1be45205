/*
 * Loads one Gy_Duty record into a model object for display and lookup. The constructor fixes the
 * table key and the list query. GetInfoByID and GetInfoByNumber each run a Select * against the
 * table named by MvarItemKey; when rows come back, they pass the DataSet to GetInfo, which copies
 * the first row into omodel. Callers read the loaded values from omodel after a true result.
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
	public class ClsGy_Duty_View : ClsGy_Base_View
	{
     
		   /// <summary>
		   /// Replaced by a fresh instance on each successful GetInfo, so a reference taken earlier
		   /// keeps the old values.
		   /// </summary>
		   public ClsGy_Duty_Model omodel=new ClsGy_Duty_Model();
			private ClsCN oCn=new ClsCN();
      
			/// <summary>
			/// SQLName lists only rows with HStopflag=0, ordered by HItemID, with display aliases
			/// on the number and name columns.
			/// </summary>
			public ClsGy_Duty_View()
				{
					MvarReportTitle="职务设置";
					MvarItemKey="Gy_Duty";
					//构造查询容器sql语句
					SQLName="Select HItemID,HNumber 职务代码,HName 职务 from Gy_Duty where HStopflag=0 Order by HItemID ";
				}
       #region IDispose 成员

       public void Dispose()
       {
           GC.SuppressFinalize(this);
       }

       #endregion
       /// <summary>
       /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
       /// becomes O''Neil; null stays null.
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
               // No match returns false and leaves omodel as it was.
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
               if(oDs.Tables[0].Rows.Count==0) return false;
               return GetInfo(oDs);
           }
           catch(Exception e)
           {
               throw e;
           }
       }
       /// <summary>
       /// Only the first row is read, so any extra rows from a duplicate HNumber are ignored.
       /// </summary>
       public override bool GetInfo(DataSet Ds)
       {
           try
           {
               omodel=new ClsGy_Duty_Model();
               omodel.HItemID=ClsPub.isLong(Ds.Tables[0].Rows[0]["HItemID"]);
               omodel.HNumber=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HNumber"]);
               omodel.HName=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HName"]);
               omodel.HShortNumber=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HShortNumber"]);
               omodel.HParentID=ClsPub.isLong(Ds.Tables[0].Rows[0]["HParentID"]);
               omodel.HLevel=ClsPub.isLong(Ds.Tables[0].Rows[0]["HLevel"]);
               omodel.HEndFlag=ClsPub.isBool(Ds.Tables[0].Rows[0]["HEndFlag"]);
               omodel.HStopflag=ClsPub.isBool(Ds.Tables[0].Rows[0]["HStopflag"]);
               omodel.HRemark=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HRemark"]);
               omodel.HHelpCode=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HHelpCode"]);
               // Every column named here must be in the result, or the DataRow indexer throws and
               // the catch rethrows it.
               omodel.HUserGroupID=ClsPub.isLong(Ds.Tables[0].Rows[0]["HUserGroupID"]);

		
               return true;
           }
           catch(Exception ls_e)
           {
               throw ls_e;
           }
       }
   }
}
