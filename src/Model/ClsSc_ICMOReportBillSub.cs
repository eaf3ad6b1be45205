/*
 * Carries one entry row as public fields, combining worker, material, unit, quantities and links
 * to a source row, a sales order and a production order.
 */
using System;

namespace Model
{
    /// <summary>
    /// 生产汇报单表体
    /// </summary>
    public class ClsSc_ICMOReportBillSub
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
        public long HWorkerID;
        public string HWorkerNumber;
        public long HSourceID;
        public long HMaterID;
        public string HMaterNumber;
        public long HUnitID;
        public string HUnitNumber;
        /// <summary>
        /// Single precision, unlike the double quantities that follow.
        /// </summary>
        public Single HTimes;
        public double HQty;
        public double HQtyMust;
        /// <summary>
        /// HQty, HQtyMust, HBadCount and HWasterQty are independent doubles. Nothing checks that
        /// bad or waste counts fit within HQty.
        /// </summary>
        public double HBadCount;
        public double HWasterQty;
        public long HSeOrderInterID;
        public long HSeOrderEntryID;
        public string HSeOrderBillNo;
        public long HICMOInterID;
        public string HICMOBillNo;

        public ClsSc_ICMOReportBillSub()
        { }
    }
}
