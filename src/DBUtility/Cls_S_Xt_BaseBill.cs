/*
 * Builds source-bill lists from one of two configured views. GetBillList and GetBillList2 pass
 * their own view, condition, key column and order to GetList, which selects all columns and can
 * also filter on the key.
 */
using System;
using System.Data;
using Pub_Class;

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

        /// <summary>
        /// This second configuration is read only by GetBillList2.
        /// </summary>
        public string ViewName2 = "";
        public string mvarReportTitle2 = "";
        public string mvarItemKey2 = "";
        public string sCondtion2 = "";
        public string sOrderSql2 = "";
        public string sKeyCol2 = "";

        /// <summary>
        /// 源单列表：视图中满足条件的行，按排序返回；sKeyValue 不为空时只取关键列等于它的行
        /// </summary>
        public DataSet GetBillList(string sKeyValue)
        {
            return GetList(ViewName, sCondtion, sKeyCol, sOrderSql, sKeyValue);
        }

        /// <summary>
        /// 第二个源单视图的列表
        /// </summary>
        public DataSet GetBillList2(string sKeyValue)
        {
            return GetList(ViewName2, sCondtion2, sKeyCol2, sOrderSql2, sKeyValue);
        }

        private DataSet GetList(string sView, string sWhere, string sKey, string sOrder, string sKeyValue)
        {
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            // Where 1=1 lets sCondtion begin with " and ...". With an empty key value, no key
            // filter is added.
            if (string.IsNullOrEmpty(sKeyValue))
                return oCn.RunProcReturn("Select * from " + sView + " Where 1=1 " + sWhere + sOrder, sView, ref ClsPub.sExeReturnInfo);
            // The value is bound as a parameter, but the column name is inserted as text. With
            // sKeyCol set to HBillNo and a value of A1, the query adds "and HBillNo=@HKeyValue"
            // bound to A1.
            return oCn.RunProcReturn("Select * from " + sView + " Where 1=1 " + sWhere + " and " + sKey + "=@HKeyValue " + sOrder, sView, ref ClsPub.sExeReturnInfo, oCn.CreatePara("@HKeyValue", sKeyValue));
        }
    }
}
