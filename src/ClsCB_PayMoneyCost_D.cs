/*
 * Sets up a bill object for the wage cost table: the constructor names the main table key and
 * report title, sets both bill type codes to 1813 and leaves every sub-table key empty.
 */
using SQLHelper;//数据访问
using Pub_Class;//公共类,里面有公共的提示信息
using Pub_Control;
using DBUtility;
using Model;
using DAL;


namespace DAL
{
    public class ClsCB_PayMoneyCost_D : ClsXt_BaseBill
    {
        public ClsCB_PayMoneyCost_M omodel = new ClsCB_PayMoneyCost_M();

        public ClsCB_PayMoneyCost_D()
        {
            this.MvarItemKeySub = "";
            this.MvarItemKeySub2 = "";
            this.MvarItemKeySub3 = "";
            this.MvarItemKeySub4 = "";
            this.MvarItemKey = "CB_PayMoneyCost";
            this.MvarReportTitle = "工资成本表";
            this.BillType = "1813";
            this.HBillSubType = "1813";
        }
        ~ClsCB_PayMoneyCost_D()
        {
         
        }
    }


}
