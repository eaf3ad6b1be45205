/*
 * Holds a header record as plain public fields with no logic. A new instance leaves every string
 * null, HItemID at zero and HStopflag false until a caller assigns them.
 */
using System;

namespace Model
{
    /// <summary>
    /// 字段对应表表头
    /// </summary>
    public class ClsOA_FieldToChangeMain
    {
        public long HItemID;
        public bool HStopflag;
        public string HRemark;
        public string HBillType;
        public string HBillName;
        public string HText;
        public string HTableName;
        public string HType;
        public string HFieldName;
        public string HBaseTable;
        public string HShowFieldName;

        public ClsOA_FieldToChangeMain()
        { }
    }
}
