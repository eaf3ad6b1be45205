/*
 * Carries one entry row as public fields. It holds the HSource link fields and the HSeOrder link
 * fields side by side, and nothing here keeps the two sets consistent.
 */
using System;

namespace Model
{
    /// <summary>
    /// 文件变更申请单表体
    /// </summary>
    public class ClsOA_FileChangeRequestBillSub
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
        /// <summary>
        /// Non-nullable, so a row that never had it set reads DateTime.MinValue instead of null.
        /// </summary>
        public DateTime HDate;
        public long HSeOrderInterID;
        public long HSeOrderEntryID;
        public string HSeOrderBillNo;

        public ClsOA_FileChangeRequestBillSub()
        { }
    }
}
