/*
 * Holds only a long HItemID with a barcode and a code string, and no logic.
 */
using System;

namespace Model
{
    /// <summary>
    /// 工序设置
    /// </summary>
    public class ClsK3_Process_Model
    {
        public long HItemID;
        public string HBarCode;
        public string HNumber;

        public ClsK3_Process_Model()
        { }
    }
}
