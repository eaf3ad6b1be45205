/*
 * Reads vehicle manufacturer records from Gy_Factory. The constructor sets the table key, the
 * report title and the list query. GetInfoByID and GetInfoByNumber each fetch matching rows and
 * pass them to GetInfo, which copies the first row into a fresh omodel. Callers should read omodel
 * only after one of these returns true; a false result leaves omodel as it was.
 */
using System;
using System.Data;

using Pub_Control;
using Pub_Class;
using SQLHelper;
using Model;
using DBUtility;

namespace DAL
{
    public class ClsGy_Factory_View:ClsGy_Base_View
    {
        public ClsGy_Factory_Model omodel = new ClsGy_Factory_Model();
        /// <summary>
        /// Connection used by both lookups. Their execution messages go into the shared
        /// ClsPub.sExeReturnInfo.
        /// </summary>
        ClsCN oCn = new ClsCN();
       
        #region  构造函数 析构函数
        public ClsGy_Factory_View()
        {
            MvarReportTitle = "车辆厂家设置";
            MvarItemKey = "Gy_Factory";
            // The list query reads Gy_Factory rows that are not stopped, ordered by HItemID.
            SQLName = "Select HItemID,HNumber 厂家代码,HName 厂家 from Gy_Factory where HStopflag=0 Order by HItemID ";
        }
        public void Dispose()
        {
            // Tells the runtime not to run a finalizer for this instance; nothing else is released
            // here.
            GC.SuppressFinalize(this);
        }  
        #endregion


        //根据代码获取信息
        public override bool GetInfoByID(long sItemID)
        {
            try
            {
                // When no row matches, the method returns false without touching omodel. When
                // several match, GetInfo uses only the first.
                DataSet ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (ds.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                return GetInfo(ds);
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        //根据编码获取信息
        public override bool GetInfoByNumber(string sNumber)
        {
            try
            {
                // Each single quote is doubled so the value cannot end the literal early: O'K is
                // sent as 'O''K'. A null number stays null.
                string sSafeNumber = sNumber == null ? null : sNumber.Replace("'", "''");
                DataSet ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + sSafeNumber + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (ds.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                return GetInfo(ds);
            }
            catch (Exception err)
            {
                throw err;
            }

       }

        //从数据集获取数据模型对象信息
        public override bool GetInfo(DataSet DS)
        {
            try
            {
                // A new model is created first so that no field from an earlier record survives.
                // Convert.ToInt64 and the bool casts need non-null values: a DBNull in HItemID,
                // HParentID, HLevel, HEndFlag or HStopflag throws, and the exception is rethrown
                // to the caller.
                omodel = new ClsGy_Factory_Model();
                omodel.HItemID = System.Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = DS.Tables[0].Rows[0]["HNumber"].ToString().Trim();
                omodel.HName = DS.Tables[0].Rows[0]["HName"].ToString().Trim();
                omodel.HHelpCode = DS.Tables[0].Rows[0]["HHelpCode"].ToString().Trim();
                omodel.HShortNumber = DS.Tables[0].Rows[0]["HShortNumber"].ToString().Trim();
                omodel.HParentID = System.Convert.ToInt64(DS.Tables[0].Rows[0]["HParentID"]);
                omodel.HLevel = System.Convert.ToInt64(DS.Tables[0].Rows[0]["HLevel"]);
                omodel.HEndFlag = (bool)DS.Tables[0].Rows[0]["HEndFlag"];
                omodel.HStopflag = (bool)DS.Tables[0].Rows[0]["HStopflag"];
                omodel.HRemark = DS.Tables[0].Rows[0]["HRemark"].ToString().Trim();
                return true;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
      
    }

}
