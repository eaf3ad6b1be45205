/*
 * Empty type that declares no fields, only a parameterless constructor.
 */
using System;

namespace Model
{
    /// <summary>
    /// 材料成本表
    /// </summary>
    public class ClsCB_MaterMoneyCost_M
    {
        public ClsCB_MaterMoneyCost_M()
        { }
    }
}
