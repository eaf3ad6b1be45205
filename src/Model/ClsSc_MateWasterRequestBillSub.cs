/*
 * Carries one entry row as public fields, with material and unit held as ID and number pairs, a
 * batch number, quantity, price, money and a production order link.
 */
using System;

namespace Model
{
    /// <summary>
    /// 报废申请单表体
    /// </summary>
    public class ClsSc_MateWasterRequestBillSub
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
        public long HUnitID;
        public string HUnitNumber;
        public string HBatchNo;
        public double HQty;
        public double HPrice;
        /// <summary>
        /// Not derived from HQty and HPrice. With HQty 3 and HPrice 2.5, HMoney stays 0 unless a
        /// caller stores 7.5 itself.
        /// </summary>
        public double HMoney;
        public long HICMOInterID;
        public string HICMOBillNo;

        public ClsSc_MateWasterRequestBillSub()
        { }
    }
}
