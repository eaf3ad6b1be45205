/*
 * A header record of long IDs, text and a DateTime HDate, with HAddress as free text and FBillerID
 * as a long next to the string HMaker and HChecker fields.
 */
using System;

namespace Model
{
    /// <summary>
    /// 销售出库单表头
    /// </summary>
    public class ClsKf_SellOutBillMain_K3
    {
        public long HInterID;
        public string HAddress;
        public string HBillNo;
        public DateTime HDate;
        public long HDeptID;
        public long HEmpID;
        public string HExplanation;
        public long HKeeperID;
        public long HManagerID;
        public string HRemark;
        public long HSecManagerID;
        public long HSupID;
        public long HWHID;
        public string HMaker;
        public string HCheckDate;
        public string HChecker;
        public long FBillerID;

        public ClsKf_SellOutBillMain_K3()
        { }
    }
}
