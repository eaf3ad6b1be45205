/*
 * Carries a header as public fields with no logic. It holds the production order, department,
 * group, material and unit as ID and number pairs, plus planned and in-stock quantities and the
 * string audit block. Unlike most headers it has HCheckItemNowID and HCheckItemNextID but no
 * HCheckFlowID.
 */
using System;

namespace Model
{
    /// <summary>
    /// 工序汇报单表头
    /// </summary>
    public class ClsSc_ProcessReportMain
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
        public long HICMOInterID;
        public string HICMOBillNo;
        public long HDeptID;
        public string HDeptNumber;
        public long HGroupID;
        public string HGroupNumber;
        public long HMaterID;
        public string HMaterNumber;
        public long HUnitID;
        public string HUnitNumber;
        public double HPlanQty;
        public double HInStockQty;
        /// <summary>
        /// Single precision, and never summed from entry rows by this class. A caller must keep it
        /// in step with HTimes on the rows.
        /// </summary>
        public Single HSumTimes;
        public string HExplanation;
        public string HRemark;
        public string HInnerBillNo;
        public string HBacker;
        public string HBackDate;
        public string HChecker;
        public string HCheckDate;
        public string HMaker;
        public string HMakeDate;
        public string HUpDater;
        public string HUpDateDate;
        public string HCloseMan;
        public string HCloseDate;
        public bool HCloseType;
        public string HDeleteMan;
        public string HDeleteDate;

        public ClsSc_ProcessReportMain()
        { }
    }
}
