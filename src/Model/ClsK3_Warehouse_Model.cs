/*
 * A standalone record with a long HItemID, code and barcode strings, and a long HProcID that reads
 * as 0 when unset.
 */
using System;

namespace Model
{
    /// <summary>
    /// 仓库设置
    /// </summary>
    public class ClsK3_Warehouse_Model
    {
        public long HItemID;
        public string HNumber;
        public string HhgNumber;
        public string HBarCode;
        public long HProcID;

        public ClsK3_Warehouse_Model()
        { }
    }
}
