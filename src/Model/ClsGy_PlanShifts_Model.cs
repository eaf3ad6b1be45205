/*
 * One dated row with source, shift and Single overtime values, held as standalone public fields
 * outside the base model.
 */
using System;

namespace Model
{
    /// <summary>
    /// 资源能力设置
    /// </summary>
    public class ClsGy_PlanShifts_Model
    {
        public DateTime HDate;
        public long HSourceID;
        public Single HOverTimes;
        public long HShiftsID;
        public string HRemark;
        public long HItemID;

        public ClsGy_PlanShifts_Model()
        { }
    }
}
