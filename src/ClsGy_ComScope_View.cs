/*
 * Reads company scale master records from Gy_ComScope into omodel. Lookups by ID or by number
 * query the table on this class's own ClsCN connection and give false when nothing matches.
 * Otherwise they pass the DataSet to GetInfo, which builds a new model from the first row. SQLName
 * holds the list query of active entries.
 */
using System;
using System.Data;
using System.Windows.Forms ;
using Model;
using SQLHelper;
using DBUtility ;
using Pub_Class;
namespace DAL
{
    /// <summary>
    /// 公司规模视图处理
    /// </summary>
	public class ClsGy_ComScope_View:DBUtility.ClsGy_Base_View
    {
        // 生成类实体
        public ClsGy_ComScope_Model omodel = new ClsGy_ComScope_Model();

        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();


		/// <summary>
        /// 构造函数
        /// </summary>
        public ClsGy_ComScope_View()
        {
            MvarReportTitle = "公司规模设置";
            MvarItemKey = "Gy_ComScope";
            // The list shows only rows whose HStopflag is 0, with the code and name columns
            // captioned in Chinese, sorted by HItemID.
            SQLName = "Select HItemID,HNumber 公司规模代码,HName 公司规模 from Gy_ComScope where HStopflag=0 Order by HItemID ";
        }

        /// <summary>
        /// IDispose接口的实现方法
        /// </summary>
        public void Dispose()
        {
            // No resources are freed; the method only asks the garbage collector to skip this
            // object's finalizer.
            GC.SuppressFinalize(this);			
        }


        /// <summary>
        /// 按记录编码取记录详细信息
        /// </summary>
        /// <param name="sInterID"></param>
        /// <returns></returns>
        public override bool GetInfoByID(long sItemID)
        {

            DataSet ds;

            try
            {
                // The numeric ID is written inside quotes, so 7 gives HItemID='7', and the
                // database converts it for the comparison.
                ds = this.oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'" ,
                this.MvarItemKey,ref   ClsPub.sExeReturnInfo);

                // No match returns false without touching omodel, so it still holds the previous
                // record.
                if (ds.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                else
                {
                    return GetInfo(ds);
                }

            }
            catch (System.Exception ex)
            {
                throw ex ;
            }

        }

        /// <summary>
        /// 按记录编码取记录详细信息
        /// </summary>
        /// <param name="sInterID"></param>
        /// <returns></returns>
        public override bool GetInfoByNumber(string sNumber)
        {

            DataSet ds;

            try
            {

                // Single quotes are doubled and a null number becomes an empty string. With
                // duplicate numbers, only the first returned row is loaded.
                ds = this.oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber == null ? "" : sNumber.Replace("'", "''")) + "'",
                this.MvarItemKey,ref   ClsPub.sExeReturnInfo);

                if (ds.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                else
                {
                    return GetInfo(ds);
                }

            }
            catch (System.Exception ex)
            {
                throw ex ;
            }

        }

        /// <summary>
        /// 按记录编码取记录详细信息
        /// </summary>
        /// <param name="sInterID"></param>
        /// <returns></returns>
        public override bool GetInfo(DataSet Ds)
        {

            try
            {
                // Replacing the model first means no field from an earlier lookup survives.
                // Callers must pass a DataSet with at least one row, which both lookups ensure.
                omodel = new ClsGy_ComScope_Model();
                omodel.HItemID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HNumber"]);
                omodel.HName = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HName"]);
                omodel.HShortNumber = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HShortNumber"]);
                omodel.HParentID =  ClsPub.isLong(Ds.Tables[0].Rows[0]["HParentID"]);
                omodel.HLevel = ClsPub.isLong(Ds.Tables[0].Rows[0]["HLevel"]);
                omodel.HEndFlag = ClsPub.isBool(Ds.Tables[0].Rows[0]["HEndFlag"]);
                omodel.HStopflag = ClsPub.isBool(Ds.Tables[0].Rows[0]["HStopflag"]);
                omodel.HRemark = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HRemark"]);
                omodel.HHelpCode = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HHelpCode"]);

                return true;
            }
            catch (System.Exception ex)
            {
                throw ex ;
            }

        }


    }
}
