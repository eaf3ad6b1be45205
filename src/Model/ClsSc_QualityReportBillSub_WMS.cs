/*
 * Carries one detail row as public fields: report type, bad and waste reason IDs, a barcode, an
 * address and both source and relation links. Its HMakeDate is a DateTime, unlike the string
 * HMakeDate on most headers here.
 */
using System;

namespace Model
{
    /// <summary>
    /// 生产质量汇报单明细表
    /// </summary>
    public class ClsSc_QualityReportBillSub_WMS
    {
        public long HQualityReportEntryID;
        /// <summary>
        /// A long with no allowed set of values defined in this class.
        /// </summary>
        public long HReportType;
        public long HBadReasonID;
        public long HWasterReasonID;
        public string HBarCode;
        public string HAddr;
        public long HSourceInterID;
        public long HSourceEntryID;
        public string HSourceBillNo;
        public string HSourceBillType;
        /// <summary>
        /// The HRelation link fields are independent of the HSource fields. Nothing checks that
        /// either set is filled in.
        /// </summary>
        public long HRelationInterID;
        public long HRelationEntryID;
        public string HRelationBillNo;
        public long HInterID;
        public string HBillType;
        public string HMaker;
        public DateTime HMakeDate;

        public ClsSc_QualityReportBillSub_WMS()
        { }
    }
}
