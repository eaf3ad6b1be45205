/*
 * Extends ClsGy_Base_Model from DBUtility with source-setting fields: a condition, key column,
 * order text, report title, source type and name, view name and a flag. It adds no behaviour.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 源单设置
    /// </summary>
    public class ClsXt_BillSourceSet_Model : ClsGy_Base_Model
    {
        public string HCondtion;
        public string HKeyCol;
        public string HOrderSql;
        /// <summary>
        /// A bool, so it defaults to false on a new instance.
        /// </summary>
        public bool HRedBlueFlag;
        public string HReportTitle;
        public string HSourceBillType;
        public string HSourceBillTypeName;
        public string HViewName;

        public ClsXt_BillSourceSet_Model()
        { }
    }
}
