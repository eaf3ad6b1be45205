/*
 * A detail row with two warehouse and place pairs, HWHID with HSPID and HSCWHID with HSCSPID, plus
 * quantity, price and money as independent doubles and source-document references.
 */
using System;

namespace Model
{
    /// <summary>
    /// 调拨单表体
    /// </summary>
    public class ClsKf_MoveStockBillSub_K3
    {
        public long HInterID;
        public long HEntryID;
        public long HMaterID;
        public long HPropertyID;
        public long HUnitID;
        public long HWHID;
        public long HSPID;
        public long HSCWHID;
        public long HSCSPID;
        public string HRemark;
        public double HQty;
        public double HQtyMust;
        public double HPrice;
        public double HMoney;
        public string HBatchNo;
        public long HSourceInterID;
        public long HSourceEntryID;
        public string HSourceBillType;
        public string HSourceBillNo;

        public ClsKf_MoveStockBillSub_K3()
        { }
    }
}
