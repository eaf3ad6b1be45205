/*
 * Carries one entry row as public fields: material, unit, quantity, price, money, a warehouse and
 * links to a source row and a sales order.
 */
using System;

namespace Model
{
    /// <summary>
    /// 发货通知单表体
    /// </summary>
    public class ClsXs_SeOutStockBillSub
    {
        public long HInterID;
        public long HEntryID;
        public long HSourceInterID;
        public long HSourceEntryID;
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
        /// <summary>
        /// Not derived from HQty and HPrice. With HQty 4 and HPrice 1.25, HMoney stays 0 until a
        /// caller sets 5.
        /// </summary>
        public double HMoney;
        /// <summary>
        /// A per-row warehouse ID independent of the header's HWHID. Nothing copies or checks one
        /// against the other.
        /// </summary>
        public long HWHID;
        public long HSeOrderInterID;
        public long HSeOrderEntryID;
        public string HSeOrderBillNo;

        public ClsXs_SeOutStockBillSub()
        { }
    }
}
