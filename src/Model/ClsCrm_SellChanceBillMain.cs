/*
 * Public fields with no logic; the empty constructor leaves strings null, numbers 0 and DateTime
 * fields at DateTime.MinValue. The customer appears both as HCusID and as the text HCusName, and
 * nothing here keeps the two in step.
 */
using System;

namespace Model
{
    /// <summary>
    /// 销售机会表头
    /// </summary>
    public class ClsCrm_SellChanceBillMain
    {
        public long HInterID;
        public string HBillNo;
        public DateTime HDate;
        public long HYear;
        public long HPeriod;
        public string HRemark;
        public string HManager;
        public long HCusID;
        public long HLinkManID;
        public string HChanceName;
        public DateTime HEndDate;
        public string HChanceType;
        public string HOldOperation;
        public string HNewOperation;
        public string HNext;
        public string HChanceStatus;
        public string HCusFrom;
        public string HSellStatus;
        public string HSourceInterID;
        public string HSourceEntryID;
        /// <summary>
        /// HSumMoney and HFeasibility are doubles with no range checks, so any value, including a
        /// negative one, is accepted.
        /// </summary>
        public double HSumMoney;
        public double HFeasibility;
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
        public string HCusName;

        public ClsCrm_SellChanceBillMain()
        { }
    }
}
