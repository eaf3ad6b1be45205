/*
 * One complaint judgment line: close state, source-bill fields, bad reason, department, group and
 * a reason note.
 */
using System;

namespace Model
{
    /// <summary>
    /// 客户投诉判定单表体
    /// </summary>
    public class ClsCrm_CusAppealResultBillSub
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
        public long HBadReasonID;
        public long HDeptID;
        public long HGroupID;
        public string HReasonNote;

        public ClsCrm_CusAppealResultBillSub()
        { }
    }
}
