/*
 * One purchase order line: material, unit, quantity, price, amount, tax, line totals and the
 * source bill fields.
 */
using System;

namespace Model
{
    /// <summary>
    /// 采购订单表体
    /// </summary>
    public class ClsCg_POOrderBillSub
    {
        public long HInterID;
        public long HEntryID;
        /// <summary>
        /// Source IDs and HSourceQty are strings here, unlike the long IDs and double quantities
        /// elsewhere on the line.
        /// </summary>
        public string HSourceInterID;
        public string HSourceEntryID;
        public string HSourceBillType;
        public string HSourceBillNo;
        public double HRelationQty;
        public double HRelationMoney;
        public string HCloseMan;
        public bool HCloseType;
        public DateTime HEntryCloseDate;
        public string HRemark;
        public long HMaterID;
        public long HUnitID;
        public double HQty;
        public double HPrice;
        public double HMoney;
        public Single HTaxRate;
        public double HTaxMoney;
        public double HlineTotal;
        public double HlineTotalBB;
        public DateTime HDate;
        public string HSourceQty;

        public ClsCg_POOrderBillSub()
        { }
    }
}
