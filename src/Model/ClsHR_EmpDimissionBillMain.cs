/*
 * A flat header record with numbering, year and period, flow IDs, audit stamps and HDeptID, HEmpID
 * and HPostID. Only HDate, HInComDate and HDimissionDate are DateTime; every other date is a
 * string, so unset ones read as null while unset DateTime fields read as DateTime.MinValue.
 */
using System;

namespace Model
{
    /// <summary>
    /// 离职申请表头
    /// </summary>
    public class ClsHR_EmpDimissionBillMain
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
        /// <summary>
        /// The back, check, make, update, close and delete stamps each pair a string date with a
        /// string actor field.
        /// </summary>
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
        public string HDimissionType;
        public long HDeptID;
        public long HEmpID;
        public DateTime HInComDate;
        public long HPostID;
        public string HBlighty;
        public DateTime HDimissionDate;
        public string HExplanation;
        public string HDeptAdvice;
        public string HAssManagerAdvice;
        public string HGManagerAdvice;
        public string HInnerBillNo;

        public ClsHR_EmpDimissionBillMain()
        { }
    }
}
