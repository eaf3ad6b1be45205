/*
 * Carries one entry row as public fields, mostly F-prefixed, apart from the H-prefixed HInterID
 * and HEntryID. The row holds the production order, product, BOM link, change flag, material and
 * quantity fields, with no arithmetic between the quantities.
 */
using System;

namespace Model
{
    /// <summary>
    /// 生产投料变更单表体
    /// </summary>
    public class ClsSc_PPBomChangeSub_K3
    {
        public long HInterID;
        public long HEntryID;
        public long FICMOInterID;
        public string FICMOInterBN;
        public long FProductItemID;
        public long FProductUnitID;
        public double FAuxQty;
        public string FPPBomBillNo;
        public long FPPBomInterID;
        public long FPPBomEntryID;
        /// <summary>
        /// A string flag with no allowed values enforced here.
        /// </summary>
        public string FChangeFlag;
        public long FItemID;
        public long FMaterielType;
        public double FQtyScrap;
        public long FUnitID;
        public double FBOMInPutAuxQTY;
        public double FScrap;
        /// <summary>
        /// These quantity doubles are stored independently. For example, FAuxQtyMust is not
        /// recomputed from FAuxQty, FScrap or FAuxQtyLoss.
        /// </summary>
        public double FAuxQtyLoss;
        public double FAuxQtyPick;
        public double FAuxQtyMust;
        public double FAuxStockQty;
        public double FDisCardAuxQty;
        public DateTime FSendItemDate;
        public long FStockID;
        public long FSPID;
        public string FBatchNo;
        /// <summary>
        /// Held as a long rather than a bool, so any integer can be stored.
        /// </summary>
        public long FBackFlush;
        public long FOPerID;
        public long FMachinePos;
        public double FAuxQtySupply;
        public long FOperSN;
        public long FBomInterID;
        public string FPositionNo;
        public string FItemSize;
        public string FItemSuite;

        public ClsSc_PPBomChangeSub_K3()
        { }
    }
}
