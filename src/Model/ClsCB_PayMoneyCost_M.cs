/*
 * Empty type that declares no fields, only a parameterless constructor.
 */
using System;

namespace Model
{
    /// <summary>
    /// 工资成本表
    /// </summary>
    public class ClsCB_PayMoneyCost_M
    {
        public ClsCB_PayMoneyCost_M()
        { }
    }
}
