/*
 * A standalone record with a long HItemID, code, name and barcode strings, a false-by-default
 * HPhaseFlag, HProcID and HhgNumber.
 */
using System;

namespace Model
{
    /// <summary>
    /// 模具设置
    /// </summary>
    public class ClsK3_Mould_Model
    {
        public long HItemID;
        public string HNumber;
        public string HName;
        public string HBarCode;
        public bool HPhaseFlag;
        public long HProcID;
        public string HhgNumber;

        public ClsK3_Mould_Model()
        { }
    }
}
