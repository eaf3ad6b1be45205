/*
 * Inserts, checks and deletes rows of Gy_ClassTimePrjSub, which are identified by HEntryID, and
 * computes monthly totals. GetAvgMoney runs a stored procedure for a year, period and group, and
 * copies the returned totals and rate into oModel, where AddNew can then write them. AddNew rolls
 * back and rethrows on failure. HavSameNumber, DeleteByID and GetAvgMoney catch every exception
 * and return false instead, so to a caller an error looks like "not found" or "not done".
 */
using System;
using System.Data;
using DBUtility;
using Pub_Class;
using Model;
using SQLHelper;

namespace DAL
{
    public class ClsGy_ClassTimePrjSub_Ctl : ClsGy_Base_Ctl
    {
        /// <summary>
        /// Shared connection; only AddNew wraps its work in a transaction on it.
        /// </summary>
        SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
   
        public Model.ClsGy_ClassTimePrjSub_Model oModel = new Model.ClsGy_ClassTimePrjSub_Model();
        public string HOldNumber;

        public ClsGy_ClassTimePrjSub_Ctl()
        {
            MvarItemKey = "Gy_ClassTimePrjSub";
            MvarReportTitle = "月度核算记录";
            oModel = new ClsGy_ClassTimePrjSub_Model();

        }

        private static string SqlText(string sValue)
        {
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        #region 新增信息
        public override bool AddNew()
        {
            bool Bln;
            try
            {
                oCn.BeginTran();

                // HMakeDate comes from ClsPub.GetServerDate, not from the model. HRate is
                // concatenated directly, while the other numbers go through ToString.
                oCn.RunProc("Insert into " + MvarItemKey + "  (HInterID,HMaker,HMakeDate,HSumWorkTimes,HRate,HSumMoney,HYear,HPeriod,HOldRate)  Values(" + oModel.HInterID + ",'" + SqlText(oModel.HMaker) + "','" + ClsPub.GetServerDate() + "'," + oModel.HSumWorkTimes.ToString() + "," + oModel.HRate + "," + oModel.HSumMoney.ToString() + "," + oModel.HYear.ToString() + "," + oModel.HPeriod.ToString() + "," + oModel.HOldRate.ToString() + ")", ref ClsPub.sExeReturnInfo);
                
                oCn.Commit();
                Bln = true;
            }
            catch (Exception e)
            {
                oCn.RollBack();
                throw e;
            }
            return Bln;
        }
        #endregion
        #region ID是否存在
        /// <summary>
        /// Returns true when some row other than sItemID has HMaker equal to sNumber. Any exception
        /// yields false, which is the same result as no match.
        /// </summary>
        public bool HavSameNumber(long sItemID,string sNumber)
        {
            DataSet DS;
            bool Bln;
            try
            {
                // HEntryID is compared with the id as a quoted string.
                DS = oCn.RunProcReturn("Select HEntryID from Gy_ClassTimePrjSub Where HEntryID<>'" + sItemID + "' and HMaker='" + SqlText(sNumber) + "'", MvarItemKey);

                if (DS.Tables[0].Rows.Count == 0)
                {
                    Bln = false;
                }
                else
                {
                    Bln = true;
                }

            }
            catch (Exception)
            {
                Bln = false;
            }
            return Bln;
        }
        #endregion
        #region 删除基础资料
        /// <summary>
        /// Runs outside a transaction. It returns true whenever the statement does not throw,
        /// including when no row had that HEntryID.
        /// </summary>
        public bool DeleteByID(long sItemID)
        {
            try
            {
                oCn.RunProc("Delete from Gy_ClassTimePrjSub where HEntryID='" + sItemID + "'");
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
        #endregion
        #region 取月度折算率
        /// <summary>
        /// On success it overwrites oModel.HSumMoney, HSumWorkTimes and HRate from the procedure's
        /// first row. When the procedure returns no rows, oModel is left as it was and the method
        /// returns false.
        /// </summary>
        public bool GetAvgMoney(long HYear, long HPeriod,long HGroupID)
        {
            DataSet DS;
            bool Bln;
            try
            {
                DS = oCn.RunProcReturn("exec h_p_Pay_GetAvgMoney " + HYear.ToString() + "," + HPeriod.ToString() +"," +HGroupID.ToString(), "gy_czygl");
                // The row count is read before the null test, so the null check never prevents
                // that access; a null DataSet ends in the catch and returns false.
                if (DS.Tables[0].Rows.Count == 0 || DS == null)
                {
                    Bln = false;
                }
                else
                {
                    // Only row 0 is used; any further rows the procedure returns are ignored.
                    oModel.HSumMoney = ClsPub.isDoule(DS.Tables[0].Rows[0]["HSumMoney"]);                  
                    oModel.HSumWorkTimes = ClsPub.isDoule(DS.Tables[0].Rows[0]["HSumWorkTimes"]);
                    oModel.HRate = ClsPub.isDoule(DS.Tables[0].Rows[0]["HRate"]);              

                    Bln = true;
                }
            }
            catch (System.Exception)
            {
                Bln = false;
            }
            return Bln;
        }
        #endregion
    }
}
