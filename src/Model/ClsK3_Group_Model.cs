/*
 * A standalone record with a long HItemID, barcode, code and name strings, a false-by-default stop
 * flag and a remark.
 */
using System;

namespace Model
{
    /// <summary>
    /// 班组设置
    /// </summary>
    public class ClsK3_Group_Model
    {
        public long HItemID;
        public string HBarCode;
        public string HNumber;
        public string HName;
        public bool HStopflag;
        public string HRemark;

        public ClsK3_Group_Model()
        { }
    }
}
