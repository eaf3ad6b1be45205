/*
 * Header of a service record: customer and contact, service type and way, time span and duration,
 * status, content, feedback and audit stamps.
 */
using System;

namespace Model
{
    /// <summary>
    /// 服务记录单表头
    /// </summary>
    public class ClsCrm_CusServiceBillMain
    {
        public long HInterID;
        public string HBillNo;
        public DateTime HDate;
        public long HYear;
        public long HPeriod;
        public string HConText;
        /// <summary>
        /// The manager and the customer are each stored twice: as a long ID and as a separate code
        /// string.
        /// </summary>
        public long HManager;
        public string HManagerNumber;
        public long HCusID;
        public string HCusNumber;
        public long HLinkManID;
        public string HServiceType;
        public string HServiceWay;
        public DateTime HBeginDate;
        public DateTime HEndDate;
        public double HUseTime;
        public string HServiceStatus;
        public string HServiceContent;
        public string HCusFeedback;
        public string HRemark;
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

        public ClsCrm_CusServiceBillMain()
        { }
    }
}
