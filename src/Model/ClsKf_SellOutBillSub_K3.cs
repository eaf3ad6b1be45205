/*
 * A detail row with base, aux and second-unit quantities, prices and plan amounts as separate
 * doubles, plus order and source references and a barcode. Unlike most rows here, it uses
 * HSourceTranType rather than HSourceBillType, and HWhID with a lower-case h.
 */
using System;

namespace Model
{
    /// <summary>
    /// 销售出库单表体
    /// </summary>
    public class ClsKf_SellOutBillSub_K3
    {
        public double HAmount;
        public double HAuxPlanPrice;
        public double HAuxPrice;
        public double HAuxQty;
        public double HAuxQtyMust;
        public string HBatchNo;
        public long HEntryID;
        public long HMaterID;
        public double HPlanAmount;
        public double HQty;
        public double HQtyMust;
        public string HRemark;
        public long HSPID;
        public double HSecQty;
        public string HSourceBillNo;
        public long HSourceEntryID;
        public long HSourceInterID;
        public string HSourceTranType;
        public long HUnitID;
        public long HWhID;
        public long HInterID;
        public long HAuxPropID;
        /// <summary>
        /// HSecCoefficient and HSecQty are kept apart; nothing here multiplies one into the other.
        /// </summary>
        public double HSecCoefficient;
        public long HOrderInterID;
        public long HOrderEntryID;
        public string HOrderBillNo;
        public string HBarCode;

        public ClsKf_SellOutBillSub_K3()
        { }
    }
}
