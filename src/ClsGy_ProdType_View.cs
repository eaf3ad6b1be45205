/*
 * Loads one Gy_ProdType record into omodel for display and lookup. The constructor sets the table
 * key and the list query. GetInfoByID and GetInfoByNumber query the table named by MvarItemKey
 * and, when at least one row returns, pass the DataSet to GetInfo, which copies the first row's
 * columns into a new model. A false result means no row matched.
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
	public class ClsGy_ProdType_View : ClsGy_Base_View
	{
     
		   /// <summary>
		   /// Swapped for a new instance on each successful GetInfo, so values never carry over
		   /// between loads.
		   /// </summary>
		   public ClsGy_ProdType_Model omodel=new ClsGy_ProdType_Model();
			private ClsCN oCn=new ClsCN();
      
			/// <summary>
			/// SQLName lists active rows (HStopflag=0) only, ordered by HItemID, with display
			/// aliases on the number and name columns.
			/// </summary>
			public ClsGy_ProdType_View()
				{
					MvarReportTitle="生产类型设置";
					MvarItemKey="Gy_ProdType";
					//构造查询容器sql语句
					SQLName="Select HItemID,HNumber 生产类型代码,HName 生产类型 from Gy_ProdType where HStopflag=0 Order by HItemID ";
				}
       #region IDispose 成员

       public void Dispose()
       {
           GC.SuppressFinalize(this);
       }

       #endregion
       /// <summary>
       /// Doubles each single quote for use inside a quoted SQL literal, e.g. a'b becomes a''b;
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
               // On no match omodel is left untouched and false is returned.
               if(oDs.Tables[0].Rows.Count==0) return false;
               return GetInfo(oDs);
           }
           catch(Exception e)
           {
               throw e;
           }
       }
       /// <summary>
       /// Reads only Rows[0]; extra rows from a repeated number are ignored.
       /// </summary>
       public override bool GetInfo(DataSet Ds)
       {
           try
           {
               omodel=new ClsGy_ProdType_Model();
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
