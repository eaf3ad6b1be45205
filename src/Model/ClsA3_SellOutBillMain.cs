/*
 * Holds the header fields of a delivery bill as public fields.
 */
using System;

namespace Model
{
    /// <summary>
    /// 发货单表头
    /// </summary>
    public class ClsA3_SellOutBillMain
    {
        /// <summary>
        /// Unlike HCheckerID, the ID fields HInterID, HSupID, HEmpID and HDeptID are strings here.
        /// </summary>
        public string HInterID;
        public DateTime HDate;
        public string HBillNo;
        public string HRemark;
        public string HSupID;
        public string HEmpID;
        public string HDeptID;
        public long HCheckerID;
        public string HInnerBillNo;
        public string HAccManager;
        public string HAccManagerNote;
        public string HLstManager;
        public string HLstManagerNote;

        public ClsA3_SellOutBillMain()
        { }
    }
}
