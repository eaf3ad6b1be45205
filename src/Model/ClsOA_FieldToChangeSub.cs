/*
 * Carries one entry row as plain public fields with no behaviour. Next to HInterID it adds
 * HEntryID, and HEntryCloseDate starts as DateTime.MinValue rather than null because DateTime is a
 * value type.
 */
using System;

namespace Model
{
    /// <summary>
    /// 字段对应表表体
    /// </summary>
    public class ClsOA_FieldToChangeSub
    {
        public long HInterID;
        public long HEntryID;
        public long HSourceInterID;
        public long HSourceEntryID;
        public string HSourceBillType;
        public string HSourceBillNo;
        public double HRelationQty;
        public double HRelationMoney;
        public string HCloseMan;
        public bool HCloseType;
        public DateTime HEntryCloseDate;
        public string HRemark;

        public ClsOA_FieldToChangeSub()
        { }
    }
}
