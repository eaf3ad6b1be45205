/*
 * Configures a two-view bill list: view h_v_Xs_SeOutStockBillList_K3 lists sales delivery bills
 * under item key 83, and the second view lists sales return bills under key 82.
 */
using SQLHelper;
using Pub_Class;
using DBUtility;

namespace DAL
{
    public class Cls_S_K3_SeOutStockBillList : Cls_S_Xt_BaseBill
    {
        public Cls_S_K3_SeOutStockBillList()
        {
            //生产基类视图表
            ViewName = "h_v_Xs_SeOutStockBillList_K3";  //需包含特性

            //生产类属性
            mvarReportTitle = "KD销售发货单";  //业务标题
            mvarItemKey = "83";  //供应链订单

            sCondtion = "  ";
            sOrderSql = "  order by 单据号 desc ";

            // Both views use the 客户 (customer) column as the key and order by bill number
            // descending.
            sKeyCol = "客户";

            //客户视图表
            ViewName2 = "h_v_Xs_SeOutStockBackBillList_K3";  //需包含特性

            mvarReportTitle2 = "KD销售退货单";  //业务标题
            mvarItemKey2 = "82";

            sCondtion2 = "  ";
            sOrderSql2 = "  order by 单据号 desc ";

            sKeyCol2 = "客户";
        }
    }

}
