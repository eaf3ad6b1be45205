/*
 * Carries one entry row as public fields. It holds a value ID, a set of HQty_ quantity fields,
 * line and overall totals, and two average values, with no arithmetic between them.
 */
using System;

namespace Model
{
    /// <summary>
    /// 月度人均产值表表体
    /// </summary>
    public class ClsXs_MonthAvgValueBillSub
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
        public long HValueID;
        public double HSumValue;
        public double HQty_JJG;
        public double HQty_ZP;
        public double HQty_CJJS;
        /// <summary>
        /// Typed long, unlike its double siblings, so it can hold only whole numbers. Assigning a
        /// fraction needs an explicit cast that drops the fraction.
        /// </summary>
        public long HQty_ZZYB;
        public double HQty_ZZSB;
        public double HQty_BMCL;
        public double HQty_CK;
        public double HQty_JH;
        public double HQty_JY;
        public double HQty_JS;
        public double HQty_GY;
        public double HlineTotal;
        /// <summary>
        /// HAvgValue and HAvgValue2 are not computed from HSumValue, HlineTotal or HSumTotal in
        /// this class. A caller must store all of them.
        /// </summary>
        public double HAvgValue;
        public double HQty_GLFT;
        public double HSumTotal;
        public double HAvgValue2;

        public ClsXs_MonthAvgValueBillSub()
        { }
    }
}
