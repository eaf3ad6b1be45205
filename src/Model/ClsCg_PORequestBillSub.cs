/*
 * One purchase request line: material, unit, quantity, date, close state, source-bill fields and a
 * sales order reference.
 */
using System;

namespace Model
{
    /// <summary>
    /// 采购申请单表体
    /// </summary>
    public class ClsCg_PORequestBillSub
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
        public DateTime HDate;
        /// <summary>
        /// The HSeOrder fields hold a sales order ID, entry and number, separate from the generic
        /// HSource fields.
        /// </summary>
        public long HSeOrderInterID;
        public long HSeOrderEntryID;
        public string HSeOrderBillNo;

        public ClsCg_PORequestBillSub()
        { }
    }
}
