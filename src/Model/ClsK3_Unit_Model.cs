/*
 * A standalone record with a long HItemID, several code, barcode, name and remark strings, and a
 * stop flag that defaults to false.
 */
using System;

namespace Model
{
    /// <summary>
    /// 计量单位设置
    /// </summary>
    public class ClsK3_Unit_Model
    {
        public long HItemID;
        public string HNumber;
        public string HhgNumber;
        public string HBarCode;
        public string HName;
        public bool HStopflag;
        public string HRemark;

        public ClsK3_Unit_Model()
        { }
    }
}
