/*
 * Carries a header as public fields. It mixes F-prefixed and H-prefixed names and holds the check
 * date twice: once as DateTime FCheckDate and once as string HCheckDate, with nothing syncing
 * them.
 */
using System;

namespace Model
{
    /// <summary>
    /// 生产投料变更单表头
    /// </summary>
    public class ClsSc_PPBomChangeMain_K3
    {
        public string FBillNo;
        public DateTime FDate;
        public long FBillerID;
        public long FCheckerID;
        public DateTime FCheckDate;
        public string HBillType;
        public string HCheckDate;

        public ClsSc_PPBomChangeMain_K3()
        { }
    }
}
