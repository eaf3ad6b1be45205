/*
 * A message header with HSendMan and HReceiveMan as plain strings and a DateTime HDate; all audit
 * stamps, such as HMakeDate and HCheckDate, are strings, so unset ones read as null rather than
 * DateTime.MinValue.
 */
using System;

namespace Model
{
    /// <summary>
    /// 个人消息表头
    /// </summary>
    public class ClsOA_EmpMessageBillMain
    {
        public long HInterID;
        public string HBillNo;
        public DateTime HDate;
        public long HYear;
        public long HPeriod;
        public string HRemark;
        public string HDescription;
        public string HSendMan;
        public string HReceiveMan;
        public string HMaker;
        public string HMakeDate;
        public string HUpDateDate;
        public string HUpDater;
        public string HCheckDate;
        public string HChecker;
        public string HCloseDate;
        public string HCloseMan;
        public string HDeleteDate;
        public string HDeleteMan;

        public ClsOA_EmpMessageBillMain()
        { }
    }
}
