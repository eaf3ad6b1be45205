/*
 * Configures the base bill query for sales opportunities from h_v_Crm_SellChanceBillList. Only
 * rows with a non-empty 审核人 are kept, sorted by 单据号 ascending and keyed on hmainid.
 */
using System.Windows.Forms;
using Pub_Class;
using Model;
using DBUtility;
using SQLHelper;
namespace DAL
{
    /// <summary>
    /// 销售机会类
    /// </summary>
    public class Cls_S_Crm_SellChanceBill : Cls_S_Xt_BaseBill
    {
        public Cls_S_Crm_SellChanceBill()
        {
            ViewName = "h_v_Crm_SellChanceBillList";
            mvarReportTitle = "销售机会";
            mvarItemKey = "4001";//销售机会
            sCondtion = " and isnull(审核人,'')<>'' ";
            sOrderSql = "   order by 单据号  ";
            sKeyCol = "hmainid";//主键字段
        }
    }
}
