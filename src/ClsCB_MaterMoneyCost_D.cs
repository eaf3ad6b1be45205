/*
 * Sets up a bill object for the material cost table: the constructor names the main table key and
 * report title, sets both bill type codes to 1812 and leaves every sub-table key empty.
 */
using SQLHelper;//数据访问
using Pub_Class;//公共类,里面有公共的提示信息
using Pub_Control;
using DBUtility;
using Model;
using DAL;


namespace DAL
{
    public class ClsCB_MaterMoneyCost_D : ClsXt_BaseBill
    {
        public ClsCB_MaterMoneyCost_M omodel = new ClsCB_MaterMoneyCost_M();

        public ClsCB_MaterMoneyCost_D()
        {
            this.MvarItemKeySub = "";
            this.MvarItemKeySub2 = "";
            this.MvarItemKeySub3 = "";
            this.MvarItemKeySub4 = "";
            this.MvarItemKey = "CB_MaterMoneyCost";
            this.MvarReportTitle = "材料成本表";
            this.BillType = "1812";
            this.HBillSubType = "1812";
        }
        ~ClsCB_MaterMoneyCost_D()
        {
         
        }
    }


}
