/*
 * Sets up a browse list over the h_v_Kf_ProductInBillList view that shows only rows whose 审核人
 * value is non-empty. Rows are sorted by 单据号 descending and then by hsubid, with 客户 as the key
 * column.
 */
using System.Windows.Forms;

using SQLHelper;
using Pub_Class;
using DBUtility;
namespace DAL
{
    //2.00工具查询单据浏览
    //产品入库单
    public class Cls_S_Kf_ProductInBill : Cls_S_Xt_BaseBill
    {
        public Cls_S_Kf_ProductInBill()
        {
            ViewName = "h_v_Kf_ProductInBillList";

            mvarReportTitle = "待检入库单";
            mvarItemKey = "1202";
            sCondtion = "   and isnull(审核人,'')<>''  ";
            sOrderSql = " order by 单据号 desc,hsubid ";
            sKeyCol = "客户";
        }
    }
}
