/*
 * A detail row keyed by HInterID and HEntryID, holding quantity, aux quantity, price and money as
 * independent doubles, plus location IDs and a batch string.
 */
using System;

namespace Model
{
    /// <summary>
    /// 采购验收入库单表体
    /// </summary>
    public class ClsKf_POStockInBillSub_K3
    {
        public long HInterID;
        public string HSourceBillType;
        public long HEntryID;
        public long HMaterID;
        public long HPropertyID;
        public long HUnitID;
        public double HSecUnitRate;
        public long HWHID;
        public long HSCWHID;
        public long HSPID;
        public string HRemark;
        public double HQty;
        public double HAuxQty;
        public double HQtyMust;
        public double HPrice;
        public double HMoney;
        public string HBatchNo;
        public long HSourceInterID;
        public long HSourceEntryID;
        public string HSourceBillNo;
        /// <summary>
        /// The HPOOrder fields sit beside the HSource fields, so one row can point at two documents
        /// at once.
        /// </summary>
        public string HPOOrderBillNo;
        public long HPOOrderInterID;
        public long HPOOrderEntryID;

        public ClsKf_POStockInBillSub_K3()
        { }
    }
}
