/*
 * Looks up one vehicle row in Gy_Car, either by id or by code, and copies its columns into omodel.
 * Both lookups use MvarItemKey as the table name and pass a non-empty result to GetInfo. GetInfo
 * builds a new model from the first row. When no row matches, the lookup returns false and omodel
 * keeps its previous value. The constructor also sets SQLName, the list query of vehicles whose
 * HStopflag is 0, ordered by HItemID.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DBUtility;
using SQLHelper;
using Pub_Class;
using Model;

namespace DAL
{
    /// <summary>
    /// 车辆设置
    /// </summary>
    public class ClsGy_Car_View : DBUtility.ClsGy_Base_View
    {
        public Model.ClsGy_Car_Model omodel = new Model.ClsGy_Car_Model();
        /// <summary>
        /// A private connection used by both lookups.
        /// </summary>
        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();

        public ClsGy_Car_View()
        {
            MvarReportTitle = "车辆设置";
            MvarItemKey = "Gy_Car";
            // The columns are aliased with display captions, and only rows with HStopflag=0 are
            // listed.
            SQLName = "Select HItemID,HNumber 车辆代码,HName 车辆 from Gy_Car "
                + "where HStopflag=0 Order by HItemID ";
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // Only suppresses finalization; nothing is released here.
            GC.SuppressFinalize(this);
        }
        /// <summary>   
        /// 通过Key取信息至实体类
        /// </summary>
        ///<param name="sItemID">单位Key</param>
        ///<returns>bool</returns>
        public override bool GetInfoByID(long sItemID)
        {
            try
            {
                // The long id is written inside quotes, so it is compared against HItemID as a
                // literal. Passing ClsPub.sExeReturnInfo by ref lets the call write into that
                // shared static field.
                DataSet DS = oCn.RunProcReturn("Select * from " + MvarItemKey 
                                    + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (DS.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                else
                {
                    return GetInfo(DS);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 通过代码取信息至实体类
        /// </summary>
        ///<param name="sNumber">代码</param>
        ///<returns>bool</returns>
        public override bool GetInfoByNumber(string sNumber)
        {
            try
            {
                // A null code is searched as an empty string, and apostrophes are doubled so they
                // stay inside the literal.
                DataSet DS = oCn.RunProcReturn("Select * from " + MvarItemKey 
                    + " Where HNumber='" + (sNumber ?? "").Replace("'", "''") + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (DS.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                else
                {
                    return GetInfo(DS);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 取信息至内存中去
        /// </summary>
        ///<param name="DS">DataSet</param>
        ///<returns>bool</returns>
        public override bool GetInfo(DataSet DS)
        {
            try
            {
                // A new model is created so that no field of a previously loaded vehicle survives.
                omodel = new Model.ClsGy_Car_Model();

                // Convert.ToInt64 and the (bool) casts throw on DBNull, so a NULL in HItemID,
                // HFactoryID, HParentID, HLevel, HEndFlag or HStopflag makes GetInfo throw instead
                // of returning false.
                omodel.HItemID = (Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]));
                omodel.HNumber = (DS.Tables[0].Rows[0]["HNumber"].ToString().Trim());
                omodel.HName = (DS.Tables[0].Rows[0]["HName"].ToString().Trim());
                omodel.HHelpCode = (DS.Tables[0].Rows[0]["HHelpCode"].ToString().Trim());
                omodel.HShortNumber = (DS.Tables[0].Rows[0]["HShortNumber"].ToString().Trim());
                omodel.HFactoryID = (Convert.ToInt64(DS.Tables[0].Rows[0]["HFactoryID"]));
                omodel.HParentID = (Convert.ToInt64(DS.Tables[0].Rows[0]["HParentID"]));
                omodel.HLevel = (Convert.ToInt64(DS.Tables[0].Rows[0]["HLevel"]));
                omodel.HEndFlag = (bool)(DS.Tables[0].Rows[0]["HEndFlag"]);
                omodel.HStopflag = (bool)(DS.Tables[0].Rows[0]["HStopflag"]);
                omodel.HRemark = (DS.Tables[0].Rows[0]["HRemark"].ToString().Trim());
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
} 
