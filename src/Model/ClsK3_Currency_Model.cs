/*
 * A standalone record with a long HItemID, code and name strings, a stop flag that defaults to
 * false, and remark fields.
 */
using System;

namespace Model
{
    /// <summary>
    /// 币别设置
    /// </summary>
    public class ClsK3_Currency_Model
    {
        public long HItemID;
        public string HNumber;
        public string HName;
        public bool HStopflag;
        public string HRemark;
        public string HhgNumber;

        public ClsK3_Currency_Model()
        { }
    }
}
