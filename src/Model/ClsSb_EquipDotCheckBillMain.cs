/*
 * Carries a header as mutable public fields with no behaviour. Unlike several sibling headers it
 * has no HCloseType flag, so the closed state can only be read from HCloseDate and HCloseMan.
 * These, like the other audit values, are strings.
 */
using System;

namespace Model
{
    /// <summary>
    /// 设备点检记录表头
    /// </summary>
    public class ClsSb_EquipDotCheckBillMain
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
        public long HEquipID;
        /// <summary>
        /// Two independent DateTime fields. Nothing enforces that HBeginDate is on or before
        /// HEndDate, and both default to DateTime.MinValue.
        /// </summary>
        public DateTime HBeginDate;
        public DateTime HEndDate;
        public string HPlanNo;
        public string HExplanation;
        public string HInnerBillNo;

        public ClsSb_EquipDotCheckBillMain()
        { }
    }
}
