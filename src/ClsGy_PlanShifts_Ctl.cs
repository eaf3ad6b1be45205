/*
 * Stores the shift plan for one resource on one date in Gy_PlanShifts. AddNew opens a transaction
 * and removes any rows for the same HSourceID and date through Delete. It then inserts the model's
 * values, so saving again for the same resource and day replaces the earlier entry. The class
 * keeps its own MvarItemKey and MvarReportTitle fields instead of inheriting them.
 */
using System;
using System.Windows.Forms;
using Pub_Class;

namespace DAL
{
    public class ClsGy_PlanShifts_Ctl
    {
        #region 私有变量
        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        public Model.ClsGy_PlanShifts_Model oModel = new Model.ClsGy_PlanShifts_Model();
        public string MvarItemKey;
        public string MvarReportTitle;
        #endregion

        #region 类的事件
        public ClsGy_PlanShifts_Ctl()
        {
            MvarItemKey = "Gy_PlanShifts";
            MvarReportTitle = "资源能力设置";
            oModel = new Model.ClsGy_PlanShifts_Model();
        }
        #endregion

        private static string SqlStr(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        public bool AddNew()
        {
            try
            {
                oCn.BeginTran();
                // Delete runs inside this transaction, so if the insert fails, the rollback also
                // restores the removed rows.
                Delete(oModel.HSourceID, oModel.HDate.ToShortDateString());
                oCn.RunProc("Insert into " + this.MvarItemKey + "  (HDate,HSourceID,HShiftsID,HOverTimes,HRemark)  Values('" +
                            oModel.HDate.ToShortDateString() + "'," + oModel.HSourceID.ToString() + "," +
                            oModel.HShiftsID.ToString() + "," + oModel.HOverTimes.ToString() + ",'" +
                            SqlStr(oModel.HRemark) + "')", ref ClsPub.sExeReturnInfo);
                oCn.Commit();
                return true;
            }
            catch (Exception err)
            {
                oCn.RollBack();
                throw (err);
            }
        }

        public bool Delete(long sItemID, string sDate)
        {
            try
            {
                // The table name is fixed here rather than taken from MvarItemKey, and sDate is
                // compared exactly as the caller formatted it.
                oCn.RunProc("Delete From Gy_PlanShifts where HSourceID=" + sItemID.ToString() + " and HDate='" + SqlStr(sDate) + "'");
                return true;
            }
            catch (Exception err)
            {
                throw (err);
            }
        }

    }
}
