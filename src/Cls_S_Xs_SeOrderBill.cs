/*
 * Configures two sales order lists, the standard view under key 1401 and the A3 view under key
 * A3_Order, both ordered by bill number descending, then hsubid.
 */
using DBUtility;
namespace DAL
{
    public class Cls_S_Xs_SeOrderBill : Cls_S_Xt_BaseBill
    {
        public Cls_S_Xs_SeOrderBill()
        {
            //生产基类视图表
            ViewName = "h_v_Xs_SeOrderBillList";  //需包含特性

            //生产类属性
            mvarReportTitle = "销售订单";  //业务标题
            mvarItemKey = "1401";  //供应链订单

            sCondtion = " and isnull(审核人,'')<>'' and isnull(关闭人,'')='' and isnull(行关闭人,'')='' ";
            sOrderSql = "  order by 单据号 desc,hsubid  ";

            sKeyCol = "客户";

            //客户视图表
            ViewName2 = "h_v_Xs_SeOrderBillList_A3";  //需包含特性

            mvarReportTitle2 = "销售订单";  //业务标题
            mvarItemKey2 = "A3_Order";

            // Unlike the first view's condition, this one does not test the row closer (行关闭人); it
            // keeps audited bills that have no closer.
            sCondtion2 = " and isnull(审核人,'')<>'' and isnull(关闭人,'')=''  ";
            sOrderSql2 = "  order by 单据号 desc,hsubid  ";

            sKeyCol2 = "客户";
        }
    }

}
