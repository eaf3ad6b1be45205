/*
 * A flat header record of long IDs, text and a DateTime HDate. HRedBlueFlag is a long rather than
 * a bool, so any integer can be stored in it, while HCheckDate and HMaker stay plain strings.
 */
using System;

namespace Model
{
    /// <summary>
    /// 生产领料单表头
    /// </summary>
    public class ClsKf_MateOutBillMain_K3
    {
        public long HInterID;
        public long HAcctID;
        public string HBillNo;
        public DateTime HDate;
        public long HDeptID;
        public long HKeeperID;
        public long HPurposeID;
        public long HRedBlueFlag;
        public long HSecManagerID;
        public string HUse;
        public string HRemark;
        public long HEmpID;
        public long HManagerID;
        public long HSupID;
        public long HWHID;
        public string HExplanation;
        public long HSCWHID;
        public string HMaker;
        public string HCheckDate;
        public string HChecker;

        public ClsKf_MateOutBillMain_K3()
        { }
    }
}
