/*
 * One line of a cost bill: item, quantity, price, amount, waste, balances, close state and the
 * source-bill fields.
 */
using System;

namespace Model
{
    /// <summary>
    /// 费用单表体
    /// </summary>
    public class ClsCB_ItemMoneyBillSub
    {
        public long HInterID;
        public long HEntryID;
        public long HItMoneyID;
        public double HQty;
        public double HPrice;
        public double HMoney;
        public double HWaster;
        public double HBeginBalance;
        public double HEndBalance;
        public double HTimes;
        public DateTime HDate;
        public string HRemark;
        public string HCloseMan;
        public bool HCloseType;
        /// <summary>
        /// Source IDs are long here, while the purchase order line keeps them as strings.
        /// </summary>
        public long HSourceInterID;
        public long HSourceEntryID;
        public string HSourceBillType;
        public string HSourceBillNo;
        public double HRelationQty;
        public double HRelationMoney;

        public ClsCB_ItemMoneyBillSub()
        { }
    }
}
