/*
 * Looks up material requisition request bills through the h_v_Kf_MateOutRequestBillList view,
 * either by header ID or by bill number. GetInfoByID and GetInfoByNumber each query the view and
 * pass the result to GetInfo. GetInfo keeps only the header ID and bill number from the first row
 * in a new model. The constructor sets a grouped list query for open bills and a query that lists
 * every view column.
 */
using System;
using System.Data;
using Pub_Class;
using DBUtility;
using SQLHelper;
using Model;

namespace DAL
{
    /// <summary>
    /// 查询类
    /// </summary>
    public class ClsKf_MateOutRequestBill_View : ClsGy_Base_View
    {
        public ClsKf_MateOutRequestBill_Model omodel = new ClsKf_MateOutRequestBill_Model();
        private ClsCN oCn = new ClsCN();
        public ClsKf_MateOutRequestBill_View()
            : base()
        {
            MvarReportTitle = "领料申请单设置";
            MvarItemKey = "h_v_Kf_MateOutRequestBillList";
            // Grouping on hmainid, bill number and HBillType collapses view rows for the same bill
            // into one. The condition on the closer column keeps only bills where that column is
            // an empty string.
            SQLName = "Select hmainid,单据号,HBillType from h_v_Kf_MateOutRequestBillList where 关闭人='' group by hmainid,单据号,HBillType Order by 单据号 ";
            SQLList = "Select * from " + MvarItemKey + " ";
        }

        #region  IDisposable 成员
        /// <summary>
        /// 释放由控件占用的所有资源
        /// </summary>
        public void Dispose()
        {
            // Suppresses finalization only, without closing oCn.
            GC.SuppressFinalize(this);
        }

        #endregion
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string sValue)
        {
            // Doubles single quotes so a value can sit inside a SQL literal, e.g. it's becomes
            // it''s. Null gives an empty string.
            return sValue == null ? "" : sValue.Replace("'", "''");
        }
        /// <summary>
        /// 根据ItemID获取相应信息
        /// </summary>
        /// <param name="sItemID">ItemID</param>
        /// <returns>true=获取成功</returns>
        public override bool GetInfoByID(long sItemID)
        {
            DataSet Ds;	//结果集
            try
            {
                // The lookup is by hmainid, which GetInfo stores as HInterID, so sItemID is the
                // bill header ID.
                Ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where hmainid='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count <= 0)
                {
                    // When no rows match, the method returns false and omodel stays as it was.
                    return false;
                }
                else
                {
                    return GetInfo(Ds);
                }
            }
            catch (Exception Err)
            {
                throw Err;
            }
        }
        /// <summary>
        /// 根据代码获取相应信息
        /// </summary>
        /// <param name="sNumber">代码</param>
        /// <returns>true=有信息</returns>
        public override bool GetInfoByNumber(string sNumber)
        {
            DataSet Ds;	//结果集
            try
            {
                // The bill number is escaped before it is embedded in the quoted comparison.
                Ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where 单据号='" + SqlText(sNumber) + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count <= 0)
                {
                    return false;
                }
                else
                {
                    return GetInfo(Ds);
                }
            }
            catch (Exception Err)
            {
                throw Err;
            }
        }
        /// <summary>
        /// 根据结果集放到模型中
        /// </summary>
        /// <param name="DS"></param>
        /// <returns>true</returns>
        public override bool GetInfo(DataSet DS)
        {
            try
            {
                omodel = new ClsKf_MateOutRequestBill_Model();
                // Convert.ToInt64 throws on DBNull, so a row without hmainid raises an exception
                // here.
                this.omodel.HInterID = Convert.ToInt64(DS.Tables[0].Rows[0]["hmainid"]);
                // Only the first row is read, and all other columns of the view are ignored.
                this.omodel.HBillNo = DS.Tables[0].Rows[0]["单据号"].ToString().Trim();	//单据号码
                return true;
            }
            catch (Exception Err)
            {
                throw Err;
            }
        }
    }
}
