/*
 * Reads one Gy_Group record into the public omodel, looked up by HItemID or by HNumber. Each
 * lookup runs SELECT * and returns false when no row comes back. Otherwise it hands the DataSet to
 * GetInfo, which copies the first row into a newly created model. SQLName holds a list query of
 * non-stopped groups ordered by HItemID, with the code and name columns given display headings.
 */
using System;
using SQLHelper;
using DBUtility;
using Model;
using Pub_Class;
using System.Data;
/*---------------------------------------------------------
 * 功能：班组设置视图
 * ************************************************************/
namespace DAL
{
    public class ClsGy_Group_View : ClsGy_Base_View
    {
        ClsCN oCn = new ClsCN();
        public ClsGy_Group_Model omodel = new ClsGy_Group_Model();
        public ClsGy_Group_View()   //构造函数
        {
            MvarReportTitle = "班组设置";
            MvarItemKey = "Gy_Group";          
            SQLName = "Select HItemID,HNumber 班组代码,HName 班组 from Gy_Group where HStopflag=0 Order by HItemID ";
        }

        /// <summary>
        /// Only tells the runtime not to run a finalizer for this object. oCn and omodel are left
        /// as they are.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// 用记录的ID读出记录的有关信息
        /// </summary>
        /// <param name="sItemID">记录的主键值</param>
        /// <returns>返回真时表示记录存在</returns>
        public override bool GetInfoByID(long sItemID)
        {
            try
            {
                // The ID is written inside quotes, so HItemID is compared against a text literal
                // such as '15'.
                DataSet DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                // This check protects GetInfo, which reads Rows[0] with no check of its own.
                if (DS.Tables[0].Rows.Count == 0) return false;
                return GetInfo(DS);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 用记录的代码读出记录的有关信息
        /// </summary>
        /// <param name="sNumber">记录的代码</param>
        /// <returns>返回真时表示记录存在</returns>
        public override bool GetInfoByNumber(string sNumber)
        {
            try
            {
                // Quotes in the number are doubled, and a null number produces HNumber=''. If
                // several rows share the number, GetInfo uses only the first.
                DataSet DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber == null ? null : sNumber.Replace("'", "''")) + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (DS.Tables[0].Rows.Count == 0) return false;
                return GetInfo(DS);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 把读出记录的有关信息写到对象中
        /// </summary>
        /// <param name="Ds">读出记录的DataSet对象</param>
        /// <returns>返回真时表示读出记录存在</returns>
        public override bool GetInfo(DataSet DS)
        {
            try
            {
                // A new model is created on each read, so no value from an earlier record stays
                // behind.
                omodel = new ClsGy_Group_Model();
                // Convert.ToInt64 and the (bool) casts throw InvalidCastException on a NULL
                // column, while ToString() on a NULL gives an empty string. An exception here
                // reaches the caller and leaves omodel partly filled.
                omodel.HItemID = Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = DS.Tables[0].Rows[0]["HNumber"].ToString().Trim();
                omodel.HName = DS.Tables[0].Rows[0]["HName"].ToString().Trim();
                omodel.HHelpCode = DS.Tables[0].Rows[0]["HHelpCode"].ToString().Trim();
                omodel.HShortNumber = DS.Tables[0].Rows[0]["HShortNumber"].ToString().Trim();
                omodel.HParentID = Convert.ToInt64(DS.Tables[0].Rows[0]["HParentID"]);
                omodel.HLevel = Convert.ToInt64(DS.Tables[0].Rows[0]["HLevel"]);
                omodel.HEndFlag = (bool)DS.Tables[0].Rows[0]["HEndFlag"];
                omodel.HStopflag = (bool)DS.Tables[0].Rows[0]["HStopflag"];
                omodel.HRemark = DS.Tables[0].Rows[0]["HRemark"].ToString().Trim();
                omodel.HEmpQty = Convert.ToInt64(DS.Tables[0].Rows[0]["HEmpQty"]);
                omodel.HDeptID = Convert.ToInt64(DS.Tables[0].Rows[0]["HDeptID"]);
                omodel.HProcID = Convert.ToInt64(DS.Tables[0].Rows[0]["HProcID"]);
                omodel.HDeptNumber=DS.Tables[0].Rows[0]["HDeptNumber"].ToString().Trim();
                omodel.HBarCode = DS.Tables[0].Rows[0]["HBarCode"].ToString().Trim();
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
