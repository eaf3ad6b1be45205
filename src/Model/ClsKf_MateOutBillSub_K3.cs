/*
 * A detail row holding quantity, price and money as independent doubles; nothing here derives
 * HMoney from HQty times HPrice, so callers set each one. It also carries source, HICMO and
 * HRequest references and HPropertyID.
 */
using System;

namespace Model
{
    /// <summary>
    /// 生产领料单表体
    /// </summary>
    public class ClsKf_MateOutBillSub_K3
    {
        public string HBatchNo;
        public long HEntryID;
        public long HMaterID;
        public double HMoney;
        public double HPrice;
        public double HQty;
        public double HQtyMust;
        public string HRemark;
        public double HSecUnitRate;
        public string HSourceBillNo;
        public string HSourceBillType;
        public long HSourceEntryID;
        public long HSourceInterID;
        public long HUnitID;
        public long HWHID;
        public string HICMOBillNo;
        public long HICMOInterID;
        public long HRequestInterID;
        public long HRequestEntryID;
        public long HInterID;
        public long HPropertyID;
        public long HSCWHID;

        public ClsKf_MateOutBillSub_K3()
        { }
    }
}
