/*
 * Carries one entry row as public fields with no calculations. It holds material, process and
 * employee ID and number pairs, real begin and end times, quantities, prices and money,
 * secondary-unit values, pay figures, five free-text extra items and several upstream links.
 * Unlike most row classes it has no HEntryCloseDate field.
 */
using System;

namespace Model
{
    /// <summary>
    /// 工序汇报单表体
    /// </summary>
    public class ClsSc_ProcessReportSub
    {
        public long HInterID;
        public long HEntryID;
        public long HMaterID;
        public string HMaterNumber;
        public long HProcID;
        public string HProcNumber;
        public long HEmpID;
        public string HEmpNumber;
        public long HSourceID;
        /// <summary>
        /// DateTime values with no ordering check. HTimes is not derived from them.
        /// </summary>
        public DateTime HRelBeginDate;
        public DateTime HRelEndDate;
        public Single HTimes;
        public double HQty;
        /// <summary>
        /// HQty and HCheckQty are doubles, but the bad and waste counts below are Single. Mixing
        /// them in sums widens to double and can expose rounding.
        /// </summary>
        public double HCheckQty;
        public Single HBadCount;
        public Single HWasterQty;
        public Single HWasterQty2;
        /// <summary>
        /// HPrice is double while HMoney is Single. Single holds about seven significant digits: a
        /// value of 16777217 cannot be stored exactly and becomes 16777216.
        /// </summary>
        public double HPrice;
        public Single HMoney;
        /// <summary>
        /// HBadPrirce and HBadMoney, like HWasterPrice and HWasterMoney, are stored independently.
        /// Nothing multiplies a count by a price.
        /// </summary>
        public Single HBadPrirce;
        public Single HBadMoney;
        public Single HWasterPrice;
        public Single HWasterMoney;
        public Single HQualityRate;
        /// <summary>
        /// Each secondary quantity sits next to a Single rate. The class never computes the
        /// quantity from HQty and the rate, so all three must be set together.
        /// </summary>
        public double HSecUnitQty1;
        public Single HSecUnitRate1;
        public double HSecUnitQty2;
        public Single HSecUnitRate2;
        public Single HUsingQty;
        public Single HSelfBadCount;
        public Single HPreBadCount;
        public Single HPayMentQty;
        public Single HOtherDeduct;
        public Single HRelPay;
        /// <summary>
        /// Five free-text slots with no format rules. Each is null until assigned.
        /// </summary>
        public string HOtherItem1;
        public string HOtherItem2;
        public string HOtherItem3;
        public string HOtherItem4;
        public string HOtherItem5;
        public string HPackType;
        /// <summary>
        /// A long ID alone, with no matching number field, unlike the employee and process fields
        /// above.
        /// </summary>
        public long HCheckEmpID;
        public long HProcPlanInterID;
        public long HProcPlanEntryID;
        public string HProcPlanBillNo;
        public long HICMOInterID;
        public string HICMOBillNo;
        public long HSeOrderInterID;
        public long HSeOrderEntryID;
        public string HSeOrderBillNo;
        public string HCloseMan;
        public bool HCloseType;
        public string HRemark;
        public long HSourceInterID;
        public long HSourceEntryID;
        public string HSourceBillNo;
        public string HSourceBillType;
        public double HRelationQty;
        public double HRelationMoney;

        public ClsSc_ProcessReportSub()
        { }
    }
}
