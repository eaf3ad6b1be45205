/*
 * Sets up the sales outbound bill list (view h_v_Kf_SellOutBillList, key 1205), keeping only rows
 * whose auditor (审核人) is neither null nor empty.
 */
using DBUtility;
namespace DAL
{
    public class Cls_S_Kf_SellOutBill : Cls_S_Xt_BaseBill
    {
        public Cls_S_Kf_SellOutBill()
        {
            //生产基类视图表
            ViewName = "h_v_Kf_SellOutBillList";  //需包含特性

            //生产类属性
            mvarReportTitle = "销售出库单";  //业务标题
            mvarItemKey = "1205";  //供应链订单

            sCondtion = "   and isnull(审核人,'')<>''  ";
            sOrderSql =" order by 单据号 desc,hsubid ";

            sKeyCol = "客户";
        }
    }

}
