/*
 * Plain data holder for one currency row: ID, code, name, disabled flag and remark, as public
 * fields.
 */
using System;

namespace Model
{
    /// <summary>
    /// 币别设置
    /// </summary>
    public class ClsA3_Currency_Model
    {
        public string HNumber;
        public long HItemID;
        public string HName;
        public bool HStopflag;
        public string HRemark;

        public ClsA3_Currency_Model()
        { }
    }
}
