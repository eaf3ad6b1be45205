/*
 * Empty type with no fields, so an instance carries no data.
 */
using System;

namespace Model
{
    /// <summary>
    /// 销售机会表体
    /// </summary>
    public class ClsCrm_SellChanceBillSub
    {
        public ClsCrm_SellChanceBillSub()
        { }
    }
}
