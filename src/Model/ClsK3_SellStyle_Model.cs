/*
 * Holds only a long HItemID with a code and a remark string, and no logic.
 */
using System;

namespace Model
{
    /// <summary>
    /// K3销售方式
    /// </summary>
    public class ClsK3_SellStyle_Model
    {
        public long HItemID;
        public string HNumber;
        public string HRemark;

        public ClsK3_SellStyle_Model()
        { }
    }
}
