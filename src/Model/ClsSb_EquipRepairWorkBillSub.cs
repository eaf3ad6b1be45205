/*
 * Carries one entry row as public fields, holding a repair explanation and per-row HRepairID and
 * HEmpID values.
 */
using System;

namespace Model
{
    /// <summary>
    /// 模具维修单表体
    /// </summary>
    public class ClsSb_EquipRepairWorkBillSub
    {
        public long HInterID;
        public long HEntryID;
        public long HSourceInterID;
        public long HSourceEntryID;
        public string HSourceBillType;
        public string HSourceBillNo;
        public double HRelationQty;
        public double HRelationMoney;
        public string HCloseMan;
        public bool HCloseType;
        public DateTime HEntryCloseDate;
        public string HRemark;
        public string HRepairExplanation;
        /// <summary>
        /// Separate from the header's HRepairID. Nothing here ties a row's value to its header's.
        /// </summary>
        public long HRepairID;
        public long HEmpID;

        public ClsSb_EquipRepairWorkBillSub()
        { }
    }
}
