/*
 * A flat header record with numbering, year and period, flow IDs, audit stamps and staff and
 * department IDs. Only HDate is a DateTime; every other date is a string, so unset dates read as
 * null except HDate, which reads as DateTime.MinValue.
 */
using System;

namespace Model
{
    /// <summary>
    /// 生产领料单表头
    /// </summary>
    public class ClsKf_MateOutRequestBillMain
    {
        public long HYear;
        public long HPeriod;
        public string HBillType;
        public string HBillSubType;
        public long HInterID;
        public DateTime HDate;
        public string HBillNo;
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
        public long HEmpID;
        public long HManagerID;
        public long HSecManagerID;
        public long HKeeperID;
        public long HDeptID;
        public string HExplanation;
        public string HInnerBillNo;
        /// <summary>
        /// HICCard is a free string with no length or format check here.
        /// </summary>
        public string HICCard;

        public ClsKf_MateOutRequestBillMain()
        { }
    }
}
