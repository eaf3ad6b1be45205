/*
 * Configures the base bill list for the h_v_Cg_POInStockBillList view, keeping only rows with a
 * non-blank 审核人 column, sorted by 单据号 descending and then by hsubid.
 */
using SQLHelper;
using Pub_Class;
using DBUtility;
using Model;


namespace DAL
{
    public class Cls_S_Cg_POInStockBill : Cls_S_Xt_BaseBill
    {
        public Cls_S_Cg_POInStockBill()
        {
            ViewName = "h_v_Cg_POInStockBillList";

            mvarReportTitle = "收料通知单";
            mvarItemKey = "1103";

            sCondtion = "   and isnull(审核人,'')<>'' ";
            sOrderSql = " order by 单据号 desc,hsubid ";

            sKeyCol = "供应商";
        }
    }
}
