/*
 * Header of a customer complaint judgment: the common status, approval and audit fields, staff,
 * time used, and the material, quantity, price and money judged.
 */
using System;

namespace Model
{
    /// <summary>
    /// 客户投诉判定单表头
    /// </summary>
    public class ClsCrm_CusAppealResultBillMain
    {
        public long HYear;
        public long HPeriod;
        public string HBillType;
        public string HBillSubType;
        public long HInterID;
        public DateTime HDate;
        public string HBillNo;
        public int HBillStatus;
        public long HCheckItemNowID;
        public long HCheckItemNextID;
        public long HCheckFlowID;
        public string HRemark;
        public string HBackDate;
        public string HBacker;
        public string HCheckDate;
        public string HChecker;
        public string HMaker;
        public string HMakeDate;
        public string HUpDateDate;
        public string HUpDater;
        public string HCloseDate;
        public string HCloseMan;
        public bool HCloseType;
        public string HDeleteDate;
        public string HDeleteMan;
        public long HManagerID;
        public long HArtEmpID;
        public long HEmpID;
        public double HUseTime;
        public long HMaterID;
        public long HUnitID;
        public double HQty;
        public double HPrice;
        public double HMoney;
        /// <summary>
        /// Level, worked process, batch number and result are free text.
        /// </summary>
        public string HLev;
        public string HWorkedProc;
        public string HBatchNo;
        public string HWorkedResult;
        /// <summary>
        /// The source-bill and relation fields sit on this header as well as on the entry lines.
        /// </summary>
        public long HSourceInterID;
        public long HSourceEntryID;
        public string HSourceBillType;
        public string HSourceBillNo;
        public double HRelationQty;
        public double HRelationMoney;

        public ClsCrm_CusAppealResultBillMain()
        { }
    }
}
