using System;

namespace DBUtility
{
    /// <summary>
    /// 源单列表基类：子类给出视图、条件、排序和关键列
    /// </summary>
    public class Cls_S_Xt_BaseBill
    {
        public string ViewName = "";
        public string mvarReportTitle = "";
        public string mvarItemKey = "";
        public string sCondtion = "";
        public string sOrderSql = "";
        public string sKeyCol = "";

        public string ViewName2 = "";
        public string mvarReportTitle2 = "";
        public string mvarItemKey2 = "";
        public string sCondtion2 = "";
        public string sOrderSql2 = "";
        public string sKeyCol2 = "";
    }
}
