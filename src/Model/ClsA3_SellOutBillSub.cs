/*
 * Holds one delivery bill line as public fields. IDs are strings, while quantities, price and
 * amount are doubles.
 */
using System;

namespace Model
{
    /// <summary>
    /// 发货单表体
    /// </summary>
    public class ClsA3_SellOutBillSub
    {
        public string HInterID;
        public string HEntryID;
        public string HRemark;
        public string HMaterID;
        public string HUnitID;
        public double HQty;
        public double HQtyMust;
        public double HPrice;
        public double HMoney;
        public string HWHID;

        public ClsA3_SellOutBillSub()
        { }
    }
}
