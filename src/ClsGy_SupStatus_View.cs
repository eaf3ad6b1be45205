/*
 * Loads one Gy_SupStatus record into omodel for display and lookup. The constructor sets the table
 * key and the list query. GetInfoByID and GetInfoByNumber query the table named by MvarItemKey;
 * when a row returns, they pass the DataSet to GetInfo, which builds a new model from the first
 * row. A false result means nothing matched, and omodel keeps its previous values.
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
	public class ClsGy_SupStatus_View : ClsGy_Base_View
	{
     
		   /// <summary>
		   /// Replaced with a new instance on each successful GetInfo, so earlier references keep
		   /// the old data.
		   /// </summary>
		   public ClsGy_SupStatus_Model omodel=new ClsGy_SupStatus_Model();
			private ClsCN oCn=new ClsCN();
      
			/// <summary>
			/// SQLName lists only rows with HStopflag=0, ordered by HItemID, with display aliases
			/// on the number and name columns.
			/// </summary>
			public ClsGy_SupStatus_View()
				{
					MvarReportTitle="供应商等级设置";
					MvarItemKey="Gy_SupStatus";
					//构造查询容器sql语句
					SQLName="Select HItemID,HNumber 供应商等级代码,HName 供应商等级 from Gy_SupStatus where HStopflag=0 Order by HItemID ";
				}
       #region IDispose 成员

       public void Dispose()
       {
           GC.SuppressFinalize(this);
       }

       #endregion
       /// <summary>
       /// Doubles each single quote for embedding in a quoted SQL literal, e.g. x'y becomes x''y;
       /// null stays null.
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
               // Zero rows returns false without touching omodel.
               if(oDs.Tables[0].Rows.Count==0) return false;
               return GetInfo(oDs);
           }
           catch(Exception e)
           {
               throw e;
           }
       }
       /// <summary>
       /// Only the first row is copied; any duplicates from a repeated HNumber are ignored.
       /// </summary>
       public override bool GetInfo(DataSet Ds)
       {
           try
           {
               omodel=new ClsGy_SupStatus_Model();
               omodel.HItemID=ClsPub.isLong(Ds.Tables[0].Rows[0]["HItemID"]);
               omodel.HNumber=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HNumber"]);
               omodel.HName=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HName"]);
               omodel.HShortNumber=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HShortNumber"]);
               omodel.HParentID=ClsPub.isLong(Ds.Tables[0].Rows[0]["HParentID"]);
               omodel.HLevel=ClsPub.isLong(Ds.Tables[0].Rows[0]["HLevel"]);
               omodel.HEndFlag=ClsPub.isBool(Ds.Tables[0].Rows[0]["HEndFlag"]);
               omodel.HStopflag=ClsPub.isBool(Ds.Tables[0].Rows[0]["HStopflag"]);
               omodel.HRemark=ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HRemark"]);
               // Each named column must exist, or the DataRow indexer throws and the catch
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
