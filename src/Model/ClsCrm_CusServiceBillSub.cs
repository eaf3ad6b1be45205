/*
 * Empty entry type that declares no fields, only a parameterless constructor.
 */
using System;

namespace Model
{
    /// <summary>
    /// 服务记录单表体
    /// </summary>
    public class ClsCrm_CusServiceBillSub
    {
        public ClsCrm_CusServiceBillSub()
        { }
    }
}
