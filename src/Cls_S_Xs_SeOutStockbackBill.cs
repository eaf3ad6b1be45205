/*
 * Sets up the return notice list (view h_v_Xs_SeOutStockbackBillList, key 1403), showing only rows
 * with an auditor, ordered by bill number descending, then hsubid.
 */
using DBUtility;
namespace DAL
{
    public class Cls_S_Xs_SeOutStockBackBill : Cls_S_Xt_BaseBill
    {
        public Cls_S_Xs_SeOutStockBackBill()
        {
            //生产基类视图表
            ViewName = "h_v_Xs_SeOutStockbackBillList";  //需包含特性

            //生产类属性
            mvarReportTitle = "退货通知单";  //业务标题
            mvarItemKey = "1403";  //供应链订单

            sCondtion = "   and isnull(审核人,'')<>''  ";
            sOrderSql = " order by 单据号 desc,hsubid ";

            sKeyCol = "客户";
        }
    }

}
