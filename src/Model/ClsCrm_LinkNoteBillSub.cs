/*
 * Empty type with no fields, so an instance carries no data.
 */
using System;

namespace Model
{
    /// <summary>
    /// 联系记录表体
    /// </summary>
    public class ClsCrm_LinkNoteBillSub
    {
        public ClsCrm_LinkNoteBillSub()
        { }
    }
}
