/*
 * One price row with material, process and source IDs, a begin/end date pair and several flags, as
 * standalone public fields with no behaviour.
 */
using System;

namespace Model
{
    /// <summary>
    /// 工序工价资料
    /// </summary>
    public class ClsGy_ProcPrice_Model
    {
        public long HMaterID;
        public long HProcID;
        public long HSourceID;
        public DateTime HBeginDate;
        public DateTime HEndDate;
        public bool HCostFlag;
        public bool HFlowFlag;
        public bool HPayFlag;
        public long HDeptID;
        public double HPrice;
        public bool HStopflag;
        public string HRemark;
        public string HMaker;
        public string HMakeDate;
        public string HChecker;
        public string HCheckDate;
        /// <summary>
        /// These three prices are Single while HPrice is double, so one value may round differently
        /// between them.
        /// </summary>
        public Single HFixPrice;
        public Single HBadPrice;
        public Single HWasterPrice;

        public ClsGy_ProcPrice_Model()
        { }
    }
}
