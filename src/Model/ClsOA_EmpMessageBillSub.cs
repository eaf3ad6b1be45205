/*
 * Defines an empty class with no fields and only an empty constructor.
 */
using System;

namespace Model
{
    /// <summary>
    /// 个人消息表体
    /// </summary>
    public class ClsOA_EmpMessageBillSub
    {
        public ClsOA_EmpMessageBillSub()
        { }
    }
}
