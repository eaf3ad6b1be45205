/*
 * Configures the base bill query for KD production material-issue lists from
 * h_v_Kf_MateOutBillList_K3, with no extra condition, newest 单据号 first, and 部门 as the key column.
 */
using System.Windows.Forms;
using Pub_Class;
using Model;
using DBUtility;
using SQLHelper;
namespace DAL
{
    public class Cls_S_K3_MateOutBillList : Cls_S_Xt_BaseBill
    {
        public Cls_S_K3_MateOutBillList()
        {
            ViewName = "h_v_Kf_MateOutBillList_K3";   //视图名称,KD生产领料单
            mvarReportTitle = "KD生产领料单";
            mvarItemKey = "24";//az_type表单代码,KD生产领料单代码24
            sCondtion = "  ";
            sOrderSql = "  order by 单据号 desc ";//排序
            sKeyCol = "部门";//主键字段
        }
    }
}
