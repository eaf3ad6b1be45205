/*
 * Carries one entry row of employee, work type, pay and time values as public fields, with no
 * calculations.
 */
using System;

namespace Model
{
    /// <summary>
    /// 异常工时派工单表体
    /// </summary>
    public class ClsPay_ErrWorkTimesSendBillSub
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
        public long HEmpID;
        public long HWorkTypeID;
        public double HPayMoney;
        public double HTimes;
        public double HRelTimes;
        public double HRelPay;
        /// <summary>
        /// HBTimes and HETimes are separate DateTime values. Nothing checks that the begin time
        /// precedes the end time, or derives HTimes or HRelTimes from them.
        /// </summary>
        public DateTime HBTimes;
        public DateTime HETimes;

        public ClsPay_ErrWorkTimesSendBillSub()
        { }
    }
}
