/*
 * A plain data holder for one line of a payable bill: the line's own keys, the source bill line it
 * refers to with related quantity and money, its close state and date, and a remark; the
 * constructor sets nothing.
 */
using System;

namespace Model
{
    /// <summary>
    /// 其他应付单表体
    /// </summary>
    public class ClsYF_PayMentOtherBillSub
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

        public ClsYF_PayMentOtherBillSub()
        { }
    }
}
