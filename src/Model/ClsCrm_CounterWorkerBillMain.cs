/*
 * Header of a competitor record, holding only its internal ID and company name.
 */
using System;

namespace Model
{
    /// <summary>
    /// 竞争对手设置表头
    /// </summary>
    public class ClsCrm_CounterWorkerBillMain
    {
        public long HInterID;
        public string HComName;

        public ClsCrm_CounterWorkerBillMain()
        { }
    }
}
