/*
 * Configures the customer complaint list. Rows come from h_v_Crm_CusAppealBillList, keeping only
 * those whose 审核人 is neither null nor blank, ordered by 单据号 descending and then hsubid.
 */
using System.Data.SqlClient;
using SQLHelper;//数据访问
using Pub_Class;

using Model;
using DBUtility;

namespace DAL
{
    public class Cls_S_Crm_CusAppealBill : Cls_S_Xt_BaseBill
    {
        #region  界面视图

        public Cls_S_Crm_CusAppealBill()
        {
            this.ViewName = "h_v_Crm_CusAppealBillList";
            this.mvarReportTitle = "客户投诉单";
            this.mvarItemKey = "3030";

            this.sCondtion = "   and isnull(审核人,'')<>''  ";
            this.sOrderSql = " order by 单据号 desc,hsubid ";
            this.sKeyCol = "单据号";
        }


        #endregion

    }
}
