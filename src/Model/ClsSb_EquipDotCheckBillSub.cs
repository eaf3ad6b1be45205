/*
 * Carries one entry row as public fields. The check item, part and claim are free text with no
 * length or content rules.
 */
using System;

namespace Model
{
    /// <summary>
    /// 设备点检记录表体
    /// </summary>
    public class ClsSb_EquipDotCheckBillSub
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
        public string HDotCheckItem;
        public string HDotCheckPart;
        public string HClaim;
        /// <summary>
        /// The ID and the number are stored separately. Nothing keeps them pointing at the same
        /// record, so a caller setting one must set the other.
        /// </summary>
        public long HManagerID;
        public string HManagerNumber;

        public ClsSb_EquipDotCheckBillSub()
        { }
    }
}
