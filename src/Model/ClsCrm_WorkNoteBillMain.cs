/*
 * Public fields with no behaviour. HBeginTime and HEndTime are separate DateTime values with no
 * check that begin precedes end, and the customer appears both as HCusID and HCusNumber, which
 * callers must keep consistent.
 */
using System;

namespace Model
{
    /// <summary>
    /// 工作日志表头
    /// </summary>
    public class ClsCrm_WorkNoteBillMain
    {
        public long HInterID;
        public string HBillNo;
        public DateTime HDate;
        public long HYear;
        public long HPeriod;
        public string HRemark;
        public string HConText;
        public long HCusID;
        public string HCusNumber;
        public long HLinkManID;
        public string HWorkType;
        public string HWorkStatus;
        public string HAddr;
        /// <summary>
        /// Double, so it stays 0 when never set.
        /// </summary>
        public double HFareMoney;
        public DateTime HBeginTime;
        public DateTime HEndTime;
        public string HProblem;
        public string HResolvent;
        public string HNote;
        public string HSourceInterID;
        public string HSourceEntryID;
        public string HMaker;
        /// <summary>
        /// HMakeDate and the other tracking dates below are strings, not DateTime.
        /// </summary>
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

        public ClsCrm_WorkNoteBillMain()
        { }
    }
}
