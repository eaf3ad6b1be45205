/*
 * Loads one equipment record into omodel. GetInfoByID and GetInfoByNumber query Gy_EquipMent and
 * return false when the first table is empty. Otherwise they pass the result to GetInfo, which
 * fills a new model from row 0 using the Pub_Class.ClsPub conversion helpers. SQLName lists rows
 * with HStopflag=0 in HItemID order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SQLHelper;
using DBUtility;
using Model;

namespace DAL
{
   public class ClsGy_EquipMent_View:ClsGy_Base_View
   {
       public ClsGy_EquipMent_Model omodel = new ClsGy_EquipMent_Model();
       ClsCN oCn=new SQLHelper.ClsCN();
       public ClsGy_EquipMent_View()
       {
           MvarReportTitle = "设备设置";
           MvarItemKey = "Gy_EquipMent";
           SQLName = "Select HItemID,HNumber 设备代码,HName 设备 from Gy_EquipMent where HStopflag=0 Order by HItemID ";
       }

       /// <summary>
       /// Only suppresses finalization for this object; nothing else is cleaned up.
       /// </summary>
       public void Dispose()
       {
           GC.SuppressFinalize(this);
       }

       /// <summary>
       /// Escapes text for a quoted SQL literal by doubling quotes, so a'b becomes a''b, and maps
       /// null to an empty string.
       /// </summary>
       private static string SqlStr(string sValue)
       {
           return sValue == null ? "" : sValue.Replace("'", "''");
       }

       public override bool GetInfoByID(Int64 sItemID)
       {
           DataSet oDs = new DataSet();
           try
           {
               // The ID sits in quotes, e.g. 15 gives Where HItemID='15'.
               oDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref Pub_Class.ClsPub.sExeReturnInfo);
               if (oDs.Tables[0].Rows.Count == 0)
               {
                   return false;
               }
               else
               {
                   // GetInfo runs only after the row check, because it reads row 0 directly.
                   GetInfo(oDs);
                   return true;
               }

           }
           catch (Exception ex)
           {
               throw ex;
           }
       }
       public override bool GetInfoByNumber(string sNumber)
       {
           DataSet oDs = new DataSet();
           try
           {
               // When more than one row has the number, GetInfo uses only the first.
               oDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + SqlStr(sNumber) + "'", MvarItemKey, ref Pub_Class.ClsPub.sExeReturnInfo);
               if (oDs.Tables[0].Rows.Count == 0)
               {
                   return false;
               }
               else
               {
                   GetInfo(oDs);
                   return true;
               }

           }
           catch (Exception ex)
           {
               throw ex;
           }
       }

       public override bool GetInfo(DataSet  Ds)
       {
           try
           {
               // A fresh model is assigned, so references obtained from omodel before this call
               // keep the previous values.
               omodel = new ClsGy_EquipMent_Model();
               omodel.HItemID = Pub_Class.ClsPub.isLong(Ds.Tables[0].Rows[0]["HItemID"]);
               omodel.HNumber = Pub_Class.ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HNumber"]);
               omodel.HName = Pub_Class.ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HName"]);
               omodel.HShortNumber = Pub_Class.ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HShortNumber"]);
               omodel.HParentID = Pub_Class.ClsPub.isLong(Ds.Tables[0].Rows[0]["HParentID"]);
               omodel.HLevel = Pub_Class.ClsPub.isLong(Ds.Tables[0].Rows[0]["HLevel"]);
               omodel.HEndFlag = Pub_Class.ClsPub.isBool(Ds.Tables[0].Rows[0]["HEndFlag"]);
               omodel.HStopflag = Pub_Class.ClsPub.isBool(Ds.Tables[0].Rows[0]["HStopflag"]);
               omodel.HRemark = Pub_Class.ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HRemark"]);
               omodel.HHelpCode = Pub_Class.ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HHelpCode"]);
               // HMadeMoney and HStdPay are read as single-precision values through isSingle,
               // unlike the long and bool fields above.
               omodel.HMadeMoney = Pub_Class.ClsPub.isSingle(Ds.Tables[0].Rows[0]["HMadeMoney"]);
               omodel.HStdPay = Pub_Class.ClsPub.isSingle(Ds.Tables[0].Rows[0]["HStdPay"]);
              
               return true;
           }
           catch (Exception ex)
           {
               throw ex;
           }
       }
   }
}
