/*
 * A detail row keyed by HInterID and HEntryID with two double quantities, HBQty and HEQty, plus
 * HPrjID and a matching HPrjName string.
 */
using System;

namespace Model
{
    /// <summary>
    /// 方案组表体
    /// </summary>
    public class ClsK3_PrjGroupSub_Extend
    {
        public long HInterID;
        public long HEntryID;
        public double HBQty;
        public double HEQty;
        public long HPrjID;
        public string HPrjName;

        public ClsK3_PrjGroupSub_Extend()
        { }
    }
}
