/*
 * Holds only HItemID and does not inherit the shared base fields.
 */
using System;

namespace Model
{
    /// <summary>
    /// 条码档案设置
    /// </summary>
    public class ClsGy_BarCodeBill_WMS_Model
    {
        public long HItemID;

        public ClsGy_BarCodeBill_WMS_Model()
        { }
    }
}
