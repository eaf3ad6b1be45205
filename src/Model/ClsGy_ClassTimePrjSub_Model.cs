/*
 * Standalone public fields, not derived from the base model, with no behaviour.
 */
using System;

namespace Model
{
    /// <summary>
    /// 月度核算记录
    /// </summary>
    public class ClsGy_ClassTimePrjSub_Model
    {
        public long HInterID;
        public string HMaker;
        public double HOldRate;
        /// <summary>
        /// HYear and HPeriod are separate longs and nothing here validates their range.
        /// </summary>
        public long HPeriod;
        public double HRate;
        public double HSumMoney;
        public double HSumWorkTimes;
        public long HYear;

        public ClsGy_ClassTimePrjSub_Model()
        { }
    }
}
