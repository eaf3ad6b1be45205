/*
 * Carries a header as public fields. Unlike most headers in this namespace it has no year, period,
 * approval or close fields. HMakeDate is a string, while HDate and the planned dates are DateTime
 * values.
 */
using System;

namespace Model
{
    /// <summary>
    /// 生产任务单表头
    /// </summary>
    public class ClsSc_ICMOBillMain_K3
    {
        public long HBillerID;
        public string HBillType;
        public long HInterID;
        public string HBillNo;
        public DateTime HDate;
        public string HRemark;
        public string HBatchNo;
        public string HSeOrderBillNo;
        public long HSeOrderInterID;
        public long HSeOrderEntryID;
        public long HCusID;
        public long HDeptID;
        public long HMaterID;
        public long HUnitID;
        public long HBomID;
        public long HRoutingInterID;
        public double HPlanQty;
        public string HStockType;
        /// <summary>
        /// No ordering check between the two planned dates, and both default to DateTime.MinValue.
        /// </summary>
        public DateTime HPlanBeginDate;
        public DateTime HPlanEndDate;
        public string HMaker;
        public string HMakeDate;

        public ClsSc_ICMOBillMain_K3()
        { }
    }
}
