/*
 * A header record with two long codes, HRedBlueFlag and HPOStyle, that accept any integer; HDate
 * is a DateTime while HCheckDate stays a string. HSupID, HWHID, HSCWHID and HCussentAcctID are
 * long IDs that default to 0.
 */
using System;

namespace Model
{
    /// <summary>
    /// 采购验收入库单表头
    /// </summary>
    public class ClsKf_POStockInBillMain_K3
    {
        public long HBillerID;
        public string HBillType;
        public long HInterID;
        public string HBillNo;
        public DateTime HDate;
        public string HRemark;
        public long HDeptID;
        public long HEmpID;
        public long HManagerID;
        public long HSupID;
        public long HSecManagerID;
        public long HWHID;
        public long HKeeperID;
        public string HExplanation;
        public long HRedBlueFlag;
        public long HSCWHID;
        public long HCussentAcctID;
        public long HPOStyle;
        public string HMaker;
        public string HCheckDate;
        public string HChecker;

        public ClsKf_POStockInBillMain_K3()
        { }
    }
}
