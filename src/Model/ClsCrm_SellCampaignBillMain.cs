/*
 * Public fields only, with no logic of its own; callers set and read each value directly. The
 * planned and real begin/end pairs are DateTime, while the check, make and other tracking dates
 * are strings. Nothing in the class ties HDays to those dates, so callers must keep them
 * consistent.
 */
using System;

namespace Model
{
    /// <summary>
    /// 营销活动表头
    /// </summary>
    public class ClsCrm_SellCampaignBillMain
    {
        public long HYear;
        public long HPeriod;
        public string HBillType;
        public string HBillSubType;
        public long HInterID;
        public DateTime HDate;
        public string HBillNo;
        /// <summary>
        /// HBillStatus is an int, so a freshly constructed instance reports 0.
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
        public string HName;
        public long HEmpID;
        public long HSellTypeID;
        public long HSell;
        public long HDeptID;
        /// <summary>
        /// Both begin/end pairs default to DateTime.MinValue until set, and nothing checks that
        /// begin precedes end.
        /// </summary>
        public DateTime HPlanBegin;
        public DateTime HPlanEnd;
        public DateTime HRelBegin;
        public DateTime HRelEnd;
        public long HDays;
        public string HCampaignStatus;
        public string HContext;
        public string HTarget;
        public string HNote;

        public ClsCrm_SellCampaignBillMain()
        { }
    }
}
