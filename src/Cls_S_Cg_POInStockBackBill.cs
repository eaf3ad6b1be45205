/*
 * Configures the base bill list for h_v_Cg_POInStockBackBillList. Only rows with a non-empty 审核人
 * are kept, the newest 单据号 comes first, and 供应商 is the key column.
 */
using DBUtility;
namespace DAL
{
	public class Cls_S_Cg_POInStockBackBill: Cls_S_Xt_BaseBill
	{


        public Cls_S_Cg_POInStockBackBill()
        {
            ViewName = "h_v_Cg_POInStockBackBillList";

            mvarReportTitle = "退料通知单";
            mvarItemKey = "1105";

            sCondtion = "   and isnull(审核人,'')<>'' ";
            sOrderSql = " order by 单据号 desc,hsubid ";

            sKeyCol = "供应商";

       }

		
		
	}

}
