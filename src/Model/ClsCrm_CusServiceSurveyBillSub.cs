/*
 * One survey line: who surveyed which customer and when, who answered, a use flag, the mark and a
 * status.
 */
using System;

namespace Model
{
    /// <summary>
    /// 客户满意度调查单表体
    /// </summary>
    public class ClsCrm_CusServiceSurveyBillSub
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
        public long HSurveyEmpID;
        public DateTime HSurveyDate;
        public long HSurveyCusID;
        public string HAnswerMan;
        /// <summary>
        /// HUseFlag is false on a new instance until it is set.
        /// </summary>
        public bool HUseFlag;
        public long HSurveyMark;
        public string HSurveyStatus;

        public ClsCrm_CusServiceSurveyBillSub()
        { }
    }
}
