/*
 * A header record whose HRedBlueFlag is a bool defaulting to false, unlike the long flag in
 * ClsKf_POStockInBillMain_K3 and ClsKf_MateOutBillMain_K3; HCheckDate is kept as a string.
 */
using System;

namespace Model
{
    /// <summary>
    /// 其他出库单表头
    /// </summary>
    public class ClsKf_OtherOutBillMain_K3
    {
        public long HInterID;
        public string HBillNo;
        public DateTime HDate;
        public long HDeptID;
        public long HFManagerID;
        public long HManagerID;
        public long HSupplyID;
        public long HEmpID;
        public string HExplanation;
        public string HRemark;
        public long HSManagerID;
        public long HSCWHID;
        public bool HRedBlueFlag;
        public string HMaker;
        public string HCheckDate;
        public string HChecker;

        public ClsKf_OtherOutBillMain_K3()
        { }
    }
}
