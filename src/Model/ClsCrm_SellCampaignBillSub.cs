/*
 * Public fields with no behaviour; source IDs are long here but string in the header types, and
 * quantity and money are double.
 */
using System;

namespace Model
{
    /// <summary>
    /// 营销活动表体
    /// </summary>
    public class ClsCrm_SellCampaignBillSub
    {
        public long HInterID;
        public long HEntryID;
        public long HSourceInterID;
        public long HSourceEntryID;
        public string HSourceBillType;
        public string HSourceBillNo;
        /// <summary>
        /// Double sums can show binary rounding, e.g. 0.1 + 0.2 yields 0.30000000000000004.
        /// </summary>
        public double HRelationQty;
        public double HRelationMoney;
        public string HCloseMan;
        public bool HCloseType;
        public DateTime HEntryCloseDate;
        public string HRemark;
        public long HCusID;
        public long HEmpID;
        public string HNote;

        public ClsCrm_SellCampaignBillSub()
        { }
    }
}
