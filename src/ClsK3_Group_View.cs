/*
 * Reads work-group records from h_v_K3_Group into a ClsK3_Group_Model by ID or by number. Both
 * lookups return false on an empty result and otherwise let GetInfo copy the first row. SQLName
 * lists active groups (HStopflag=0) ordered by HNumber. SQLList selects every column of the same
 * source with no filter.
 */
using System.Data;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;

namespace DAL
{
    /// <summary>
    /// 班组视图
    /// </summary>
    public class ClsK3_Group_View : DBUtility.ClsGy_Base_View
    {
        /// <summary>
        /// Replaced by GetInfo on each successful lookup; an unsuccessful one keeps the prior
        /// record.
        /// </summary>
        public Model.ClsK3_Group_Model omodel = new Model.ClsK3_Group_Model();
        private ClsCN oCn = new ClsCN();

        public ClsK3_Group_View()
        {
            MvarReportTitle = "班组设置";
            MvarItemKey = "h_v_K3_Group";
            SQLName = "Select HItemID,HNumber 班组代码,HName 班组 from h_v_K3_Group where HStopflag=0 Order by HNumber ";
            // Unfiltered query over all columns, unlike SQLName, which drops stopped rows.
            SQLList = "Select * from " + MvarItemKey + " ";
        }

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
                // Error text from the query goes into the shared ClsPub.sExeReturnInfo.
                DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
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
                // A null number is sent as an empty string and quotes are doubled, so G'1 is
                // queried as 'G''1'.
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
        public override bool GetInfo(DataSet DS)
        {
            try
            {
                // New instance first so fields of the last group cannot survive; only row 0 is
                // read.
                omodel = new Model.ClsK3_Group_Model();
                // Convert.ToInt64 throws on a DBNull HItemID. Text columns read as empty strings
                // via ToString and are trimmed, so ' A01 ' becomes 'A01'.
                omodel.HItemID = System.Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = DS.Tables[0].Rows[0]["HNumber"].ToString().Trim();
                omodel.HName = DS.Tables[0].Rows[0]["HName"].ToString().Trim();
                omodel.HStopflag = ClsPub.isBool(DS.Tables[0].Rows[0]["HStopflag"]);
                omodel.HRemark = DS.Tables[0].Rows[0]["HRemark"].ToString().Trim();
                omodel.HBarCode = DS.Tables[0].Rows[0]["HBarCode"].ToString().Trim();
                return true;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
    }
}
