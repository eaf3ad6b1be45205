/*
 * Carries a header as public fields with no behaviour. Department and employee are stored as ID
 * and number pairs, and it holds two separate warehouse-like long IDs plus a string HStockType.
 * Audit dates are strings and there is no HCloseType flag.
 */
using System;

namespace Model
{
    /// <summary>
    /// 报废申请单表头
    /// </summary>
    public class ClsSc_MateWasterRequestBillMain
    {
        public long HInterID;
        public string HBillNo;
        public DateTime HDate;
        public long HYear;
        public long HPeriod;
        public long HCheckItemNowID;
        public long HCheckItemNextID;
        public long HCheckFlowID;
        public string HRemark;
        public int HBillStatus;
        public string HBillType;
        public string HBillSubType;
        public string HMaker;
        public string HMakeDate;
        public string HUpDateDate;
        public string HUpDater;
        public string HBackDate;
        public string HBacker;
        public string HCheckDate;
        public string HChecker;
        public string HCloseDate;
        public string HCloseMan;
        public string HDeleteDate;
        public string HDeleteMan;
        public long HDeptID;
        public string HDeptNumber;
        public long HEmpID;
        public string HEmpNumber;
        public long HGroupID;
        /// <summary>
        /// HWHID and HSCWHID are independent longs. Both read zero until assigned, so zero cannot
        /// be told apart from an unset value.
        /// </summary>
        public long HWHID;
        public long HSCWHID;
        public string HInnerBillNo;
        public string HExplanation;
        public string HStockType;

        public ClsSc_MateWasterRequestBillMain()
        { }
    }
}
