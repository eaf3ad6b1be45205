/*
 * Header of a cost bill: period, employee, department, room, linked work order, date range, and
 * the maker, checker, closer and deleter stamps.
 */
using System;

namespace Model
{
    /// <summary>
    /// 费用单表头
    /// </summary>
    public class ClsCB_ItemMoneyBillMain
    {
        public long HInterID;
        public string HBillNo;
        public DateTime HDate;
        public long HYear;
        public long HPeriod;
        public string HRemark;
        public long HEmpID;
        public long HDeptID;
        public long HRoomID;
        public long HICMOInterID;
        public string HICMOBillNo;
        public DateTime HBeginDate;
        public DateTime HEndDate;
        public string HExplanation;
        public string HInnerBillNo;
        /// <summary>
        /// The audit stamps from HMaker onward are strings, not DateTime, so on a new instance they
        /// are null rather than a date.
        /// </summary>
        public string HMaker;
        public string HMakeDate;
        public string HBackDate;
        public string HBacker;
        public string HUpDateDate;
        public string HUpDater;
        public string HCheckDate;
        public string HChecker;
        public string HCloseDate;
        public string HCloseMan;
        public string HDeleteDate;
        public string HDeleteMan;

        public ClsCB_ItemMoneyBillMain()
        { }
    }
}
