/*
 * Plain data holder with public fields only; the empty constructor leaves strings null, numbers 0
 * and every DateTime at DateTime.MinValue until a caller assigns them.
 */
using System;

namespace Model
{
    /// <summary>
    /// 联系记录表头
    /// </summary>
    public class ClsCrm_LinkNoteBillMain
    {
        public long HInterID;
        public string HBillNo;
        public DateTime HDate;
        public long HYear;
        public long HPeriod;
        public string HRemark;
        public string HConText;
        public string HManager;
        public long HCusID;
        public long HLinkManID;
        public string HLinkType;
        public DateTime HLinkTime;
        public string HSellStatus;
        public string HCusStatus;
        public DateTime HNextLinkDate;
        public string HDescription;
        /// <summary>
        /// Source IDs are strings here, while the other IDs in this class are long, so callers
        /// convert between the two forms themselves.
        /// </summary>
        public string HSourceInterID;
        public string HSourceEntryID;
        /// <summary>
        /// The date fields from here down are strings, not DateTime like HDate, so no date format
        /// is enforced on them.
        /// </summary>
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

        public ClsCrm_LinkNoteBillMain()
        { }
    }
}
