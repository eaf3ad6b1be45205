/*
 * Empty type with no fields, so an instance carries no data.
 */
using System;

namespace Model
{
    /// <summary>
    /// 工作日志表体
    /// </summary>
    public class ClsCrm_WorkNoteBillSub
    {
        public ClsCrm_WorkNoteBillSub()
        { }
    }
}
