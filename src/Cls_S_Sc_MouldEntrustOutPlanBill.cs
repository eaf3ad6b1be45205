/*
 * Configures the mould outsourcing plan list (模具外加工计划单) from view
 * h_v_Sc_MouldEntrustOutPlanBillList, sorted by bill number descending and then hsubid, and keyed
 * on 单据号.
 */
using Pub_Class;
using SQLHelper;
using DBUtility;
using Pub_Control;
using System.Windows.Forms;
using Model;
namespace DAL
{
    public class Cls_S_Sc_MouldEntrustOutPlanBill : Cls_S_Xt_BaseBill
    {

        public Cls_S_Sc_MouldEntrustOutPlanBill()
        {

            ViewName = "h_v_Sc_MouldEntrustOutPlanBillList";
            mvarReportTitle = "模具外加工计划单";
            mvarItemKey = "3809";
            sCondtion = "    ";

            sOrderSql = " order by 单据号 desc,hsubid ";
            sKeyCol = "单据号";



        }


    }



}
