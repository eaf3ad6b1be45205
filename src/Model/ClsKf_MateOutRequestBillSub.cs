/*
 * A detail row keyed by HInterID and HEntryID with source, HPOOrder and HICMO references; HQty,
 * HPrice and HMoney are independent doubles, and HEntryCloseDate and HDate read as
 * DateTime.MinValue when unset.
 */
using System;

namespace Model
{
    /// <summary>
    /// 生产领料单表体
    /// </summary>
    public class ClsKf_MateOutRequestBillSub
    {
        public long HInterID;
        public long HEntryID;
        public long HSourceInterID;
        public long HSourceEntryID;
        public string HSourceBillType;
        public string HSourceBillNo;
        /// <summary>
        /// HRelationQty and HRelationMoney are separate doubles from HQty and HMoney; nothing here
        /// links them.
        /// </summary>
        public double HRelationQty;
        public double HRelationMoney;
        public string HCloseMan;
        public bool HCloseType;
        public DateTime HEntryCloseDate;
        public string HRemark;
        public long HMaterID;
        public long HUnitID;
        public double HQty;
        public double HPrice;
        public double HMoney;
        public long HWHID;
        public DateTime HDate;
        public long HPOOrderInterID;
        public long HPOOrderEntryID;
        public string HPOOrderBillNo;
        public long HICMOInterID;
        public long HICMOEntryID;
        public string HICMOBillNo;

        public ClsKf_MateOutRequestBillSub()
        { }
    }
}
