/*
 * Carries a header as mutable public fields with no logic. It adds workshop, group, work type and
 * planning fields to the usual audit block, plus a single source link. As in the sibling headers,
 * audit timestamps are strings while HDate and HAccDate are DateTime values.
 */
using System;

namespace Model
{
    /// <summary>
    /// 异常工时派工单表头
    /// </summary>
    public class ClsPay_ErrWorkTimesSendBillMain
    {
        public long HYear;
        public long HPeriod;
        public string HBillType;
        public string HBillSubType;
        public long HInterID;
        public DateTime HDate;
        public string HBillNo;
        public int HBillStatus;
        public long HCheckItemNowID;
        public long HCheckItemNextID;
        public long HCheckFlowID;
        public string HRemark;
        public string HBackDate;
        public string HBacker;
        public string HCheckDate;
        public string HChecker;
        public string HMaker;
        public string HMakeDate;
        public string HUpDateDate;
        public string HUpDater;
        public string HCloseDate;
        public string HCloseMan;
        public bool HCloseType;
        public string HDeleteDate;
        public string HDeleteMan;
        public long HEmpID;
        public long HWorkShopID;
        public long HMaterID;
        public long HDeptID;
        public long HGroupID;
        public long HWorkTypeID;
        public long HMangerID;
        /// <summary>
        /// Plain doubles: nothing in this class totals them from entry rows. A caller must keep
        /// them in step with the entries; otherwise both read zero.
        /// </summary>
        public double HSumRequestTimes;
        public double HSumRelTimes;
        public string HExplanation;
        public string HInnerBillNo;
        public long HSourceInterID;
        public long HSourceEntryID;
        public string HSourceBillNo;
        public string HSourceBillType;
        public string HType;
        public string HPlanMan;
        public string HWorkShopEmp;
        public string HNowStatus;
        public double HPlanQty;
        /// <summary>
        /// A DateTime, unlike the string audit dates above, so an unset value is DateTime.MinValue
        /// and not null.
        /// </summary>
        public DateTime HAccDate;

        public ClsPay_ErrWorkTimesSendBillMain()
        { }
    }
}
