/*
 * Holds a single HEmpID value, which starts at zero.
 */
using System;

namespace Model
{
    /// <summary>
    /// 生产计划排程表体
    /// </summary>
    public class ClsSc_ICMOSortBill_GroupSub
    {
        public long HEmpID;

        public ClsSc_ICMOSortBill_GroupSub()
        { }
    }
}
