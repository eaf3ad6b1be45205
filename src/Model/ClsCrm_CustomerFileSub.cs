/*
 * One customer file line with only the common entry fields: IDs, source-bill fields, relation
 * amounts, close state and remark.
 */
using System;

namespace Model
{
    /// <summary>
    /// 客户档案表体
    /// </summary>
    public class ClsCrm_CustomerFileSub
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

        public ClsCrm_CustomerFileSub()
        { }
    }
}
