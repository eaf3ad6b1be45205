/*
 * A standalone record with a long HItemID, code, name, remark and barcode strings, and a stop flag
 * that defaults to false.
 */
using System;

namespace Model
{
    /// <summary>
    /// 设备设置
    /// </summary>
    public class ClsK3_EquipFile_Model
    {
        public long HItemID;
        public string HNumber;
        public string HName;
        public bool HStopflag;
        public string HRemark;
        public string HBarCode;

        public ClsK3_EquipFile_Model()
        { }
    }
}
