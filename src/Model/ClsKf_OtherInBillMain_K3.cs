/*
 * A header record of long IDs, text and a DateTime HDate; unlike ClsKf_OtherOutBillMain_K3 it has
 * no HMaker, HChecker or HCheckDate fields.
 */
using System;

namespace Model
{
    /// <summary>
    /// 其他入库单表头
    /// </summary>
    public class ClsKf_OtherInBillMain_K3
    {
        public string HBillNo;
        public long HInterID;
        public string HBillType;
        public DateTime HDate;
        public long HBillerID;
        public long HFManagerID;
        public long HManagerID;
        public long HSupplyID;
        public long HDeptID;
        public long HEmpID;
        public string HExplanation;
        public string HRemark;
        public long HSManagerID;

        public ClsKf_OtherInBillMain_K3()
        { }
    }
}
