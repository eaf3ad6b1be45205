/*
 * Header of a purchase order: year and period, bill type and status, approval-flow step IDs, audit
 * stamps, supplier, currency, exchange rate, staff and department.
 */
using System;

namespace Model
{
    /// <summary>
    /// 采购订单表头
    /// </summary>
    public class ClsCg_POOrderBillMain
    {
        public long HYear;
        public long HPeriod;
        public string HBillType;
        public string HBillSubType;
        public long HInterID;
        public DateTime HDate;
        public string HBillNo;
        /// <summary>
        /// HBillStatus is an int, while the other numeric keys are long.
        /// </summary>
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
        public string HAddress;
        public long HSSID;
        public long HPSStyleID;
        public long HSupID;
        public long HCurID;
        /// <summary>
        /// HExRate is single precision, unlike the double amounts on the entry lines.
        /// </summary>
        public Single HExRate;
        public long HEmpID;
        public long HMangerID;
        public long HDeptID;
        public string HExplanation;
        public string HInnerBillNo;

        public ClsCg_POOrderBillMain()
        { }
    }
}
