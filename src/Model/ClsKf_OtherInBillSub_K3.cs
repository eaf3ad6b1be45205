/*
 * A detail row that keeps base and aux quantities and prices as separate doubles, so HQty and
 * HAuxqty can differ; nothing here converts between them or derives HAmount.
 */
using System;

namespace Model
{
    /// <summary>
    /// 其他入库单表体
    /// </summary>
    public class ClsKf_OtherInBillSub_K3
    {
        public long HEntryID;
        public long HInterID;
        public string HBatchNo;
        public long HMaterID;
        public long HPropertyID;
        public double HQty;
        public double HQtyMust;
        public double HAuxQtyMust;
        public double HAuxqty;
        public long HUnitID;
        public double HAmount;
        public double HAuxPlanPrice;
        public double HAuxprice;
        public long HDCSPID;
        public long HDCStockID;
        public string HRemark;

        public ClsKf_OtherInBillSub_K3()
        { }
    }
}
