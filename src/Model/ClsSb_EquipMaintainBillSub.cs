/*
 * Carries one entry row as public fields. Each of material, unit and manager is stored as both a
 * long ID and a string number.
 */
using System;

namespace Model
{
    /// <summary>
    /// 设备保养记录表体
    /// </summary>
    public class ClsSb_EquipMaintainBillSub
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
        public long HMaterID;
        public string HMaterNumber;
        public double HQty;
        /// <summary>
        /// HQty and HQtyMust are unrelated doubles here. No rule keeps one at or below the other,
        /// and both start at zero.
        /// </summary>
        public double HQtyMust;
        /// <summary>
        /// HUnitID and HUnitNumber are not synchronised by this class, so they can disagree if only
        /// one is set.
        /// </summary>
        public long HUnitID;
        public string HUnitNumber;
        public long HManagerID;
        public string HManagerNumber;

        public ClsSb_EquipMaintainBillSub()
        { }
    }
}
