/*
 * Empty entry type that declares no fields, only a parameterless constructor.
 */
using System;

namespace Model
{
    /// <summary>
    /// 客户纪念日表体
    /// </summary>
    public class ClsCrm_CusCommemorateBillSub
    {
        public ClsCrm_CusCommemorateBillSub()
        { }
    }
}
