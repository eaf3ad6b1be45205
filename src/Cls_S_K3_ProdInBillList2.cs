/*
 * Configures the KD产品入库单 bill list read from view h_v_Kf_ProductInBillList_K3, with the newest
 * bill numbers first and 部门 as its key column.
 */
using Pub_Class;
using SQLHelper;
using DBUtility;
using Pub_Control;
using System.Windows.Forms;
using Model;
namespace DAL
{
    public class Cls_S_K3_ProdInBillList2 : Cls_S_Xt_BaseBill
    {

        public Cls_S_K3_ProdInBillList2()
        {

            ViewName = "h_v_Kf_ProductInBillList_K3";
            mvarReportTitle = "KD产品入库单";
            mvarItemKey = "2";
            sCondtion = "  ";

            sOrderSql = "  order by 单据号 desc ";
            sKeyCol = "部门";



        }


    }



}
