/*
 * A detail row combining base and aux quantities and prices, HDCStockID and HDCSPID, HSCWHID and
 * source-document references. HQty, HAuxqty, HAmount and the prices are independent doubles that
 * callers fill separately.
 */
using System;

namespace Model
{
    /// <summary>
    /// 其他出库单表体
    /// </summary>
    public class ClsKf_OtherOutBillSub_K3
    {
        public string HBatchNo;
        public long HEntryID;
        public long HMaterID;
        public long HPropertyID;
        public double HAuxPlanPrice;
        public double HAuxQtyMust;
        public double HAuxprice;
        public double HAuxqty;
        public double HQty;
        public double HQtyMust;
        public long HUnitID;
        public double HAmount;
        public long HDCSPID;
        public long HDCStockID;
        public string HRemark;
        public long HInterID;
        public double HSecUnitRate;
        public long HSCWHID;
        public long HSourceInterID;
        public long HSourceEntryID;
        public string HSourceBillType;
        public string HSourceBillNo;

        public ClsKf_OtherOutBillSub_K3()
        { }
    }
}
