/*
 * Header of a customer anniversary record: customer, contact, anniversary type, date type and
 * date, context, manager and audit stamps.
 */
using System;

namespace Model
{
    /// <summary>
    /// 客户纪念日表头
    /// </summary>
    public class ClsCrm_CusCommemorateBillMain
    {
        public long HInterID;
        public string HBillNo;
        public DateTime HDate;
        public long HYear;
        public long HPeriod;
        public string HRemark;
        public string HContext;
        public string HManager;
        public long HCusID;
        public long HLinkManID;
        public string HCommemorateType;
        public string HDateType;
        /// <summary>
        /// The anniversary date and all the audit stamps are strings. Only HDate is a DateTime.
        /// </summary>
        public string HCommemorateDate;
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

        public ClsCrm_CusCommemorateBillMain()
        { }
    }
}
