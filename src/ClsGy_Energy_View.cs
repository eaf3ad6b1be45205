/*
 * Reads energy-item records from Gy_Energy into a ClsGy_Energy_Model. Lookup by ID or by number
 * runs a single Select * and returns false on an empty result. Otherwise it hands the DataSet to
 * GetInfo, which replaces omodel with a new instance filled from the first row. All queries use
 * the private oCn object and write error text into the shared ClsPub.sExeReturnInfo.
 */
using System.Data;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;

namespace DAL
{
    public class ClsGy_Energy_View : DBUtility.ClsGy_Base_View
    {
        /// <summary>
        /// Last record loaded by GetInfo; a failed lookup keeps the previous contents.
        /// </summary>
        public Model.ClsGy_Energy_Model omodel = new Model.ClsGy_Energy_Model();
        private ClsCN oCn = new ClsCN();

        public ClsGy_Energy_View()
        {
            MvarReportTitle = "能源项目设置";
            MvarItemKey = "Gy_Energy";
            // Base-view list query: stopped rows (HStopflag not 0) are excluded, sorted by
            // HItemID, and number and name carry Chinese aliases.
            SQLName = "Select HItemID,HNumber 能源项目代码,HName 能源项目 from Gy_Energy where HStopflag=0 Order by HItemID ";
        }

        /// <summary>
        /// Does nothing but call GC.SuppressFinalize; the connection object is left alone.
        /// </summary>
        public void Dispose()
        {
            System.GC.SuppressFinalize(this);
        }
        /// <summary>
        /// 根据内码获取
        /// </summary>
        /// <param name="sItemID"></param>
        /// <returns></returns>
        public override bool GetInfoByID(long sItemID)
        {
            DataSet DS = null;
            try
            {
                DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                // Zero rows: the ID is unknown, so false is returned before GetInfo runs.
                if (DS.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                return GetInfo(DS);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据编码获取
        /// </summary>
        /// <param name="sNumber"></param>
        /// <returns></returns>
        public override bool GetInfoByNumber(string sNumber)
        {
            DataSet DS = null;
            try
            {
                // Null is treated as an empty number and each single quote is doubled, e.g. E'5 is
                // queried as 'E''5'.
                DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber ?? "").Replace("'", "''") + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (DS.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                return GetInfo(DS);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 根据DataSet获取
        /// </summary>
        /// <param name="Ds"></param>
        /// <returns></returns>
        public override bool GetInfo(DataSet Ds)
        {
            try
            {
                // New instance first, so no value from an earlier energy item survives; only row 0
                // is read.
                omodel = new Model.ClsGy_Energy_Model();
                // Each named column must exist in the result; a missing one makes the indexer
                // throw, and the exception is rethrown.
                omodel.HItemID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HNumber"]);
                omodel.HName = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HName"]);
                omodel.HShortNumber = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HShortNumber"]);
                omodel.HParentID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HParentID"]);
                omodel.HLevel = ClsPub.isLong(Ds.Tables[0].Rows[0]["HLevel"]);
                omodel.HEndFlag = ClsPub.isBool(Ds.Tables[0].Rows[0]["HEndFlag"]);
                omodel.HStopflag = ClsPub.isBool(Ds.Tables[0].Rows[0]["HStopflag"]);
                omodel.HRemark = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HRemark"]);
                omodel.HHelpCode = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HHelpCode"]);
                return true;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
    }
}
