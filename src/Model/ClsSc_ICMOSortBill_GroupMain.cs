/*
 * Carries production order, group, material and split identifiers as public fields. There is no
 * audit block and no HInterID.
 */
using System;

namespace Model
{
    /// <summary>
    /// 生产计划排程表头
    /// </summary>
    public class ClsSc_ICMOSortBill_GroupMain
    {
        public long HICMOInterID;
        public long HGroupID;
        public long HSourceID;
        public string HSplitNO;
        public string HICMOBillNo;
        public long HMaterID;

        public ClsSc_ICMOSortBill_GroupMain()
        { }
    }
}
