/*
 * Carries a header as public fields with no behaviour. It adds equipment, repairer, manager and
 * employee IDs, a repair period and planned versus actual times to the shared audit block, whose
 * dates are strings.
 */
using System;

namespace Model
{
    /// <summary>
    /// 模具维修单表头
    /// </summary>
    public class ClsSb_EquipRepairWorkBillMain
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
        public long HEquipID;
        public long HRepairID;
        public long HManagerID;
        public long HEmpID;
        /// <summary>
        /// DateTime fields with no check that the end follows the start.
        /// </summary>
        public DateTime HRepairBeginDate;
        public DateTime HRepairEndDate;
        public string HRepairContent;
        /// <summary>
        /// Free text, so no set of allowed units is enforced.
        /// </summary>
        public string HCycleUnit;
        /// <summary>
        /// HPlanTimes and HTimes are Single, not double. They keep roughly seven significant
        /// digits, and converting them to the double fields elsewhere can show small rounding
        /// artefacts.
        /// </summary>
        public Single HPlanTimes;
        public Single HTimes;
        public long HDeptID;
        public string HExplanation;
        public string HInnerBillNo;

        public ClsSb_EquipRepairWorkBillMain()
        { }
    }
}
