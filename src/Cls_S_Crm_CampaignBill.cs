/*
 * Configures the base bill query for marketing campaigns. Rows come from h_v_Crm_CampaignBillList,
 * sCondtion requires a non-empty 审核人, and results sort by 单据号 descending, then hsubid.
 */
using System.Windows.Forms;
using Pub_Class;
using Model;
using DBUtility;
using SQLHelper;
namespace DAL
{
    /// <summary>
    /// 市场活动查询表
    /// </summary>
     public  class Cls_S_Crm_CampaignBill:Cls_S_Xt_BaseBill
     {
         public Cls_S_Crm_CampaignBill()
         {
             ViewName = "h_v_Crm_CampaignBillList";
             mvarReportTitle="市场活动";
             mvarItemKey = "4006";//市场活动
             sCondtion = "   and isnull(审核人,'')<>'' ";
             sOrderSql = " order by 单据号 desc,hsubid ";
             sKeyCol = "HMainID";//主键字段
         }
     }
}
