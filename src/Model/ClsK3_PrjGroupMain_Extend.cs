/*
 * A header holding only a long HInterID with a name and a remark string.
 */
using System;

namespace Model
{
    /// <summary>
    /// 方案组表头
    /// </summary>
    public class ClsK3_PrjGroupMain_Extend
    {
        public long HInterID;
        public string HName;
        public string HRemark;

        public ClsK3_PrjGroupMain_Extend()
        { }
    }
}
