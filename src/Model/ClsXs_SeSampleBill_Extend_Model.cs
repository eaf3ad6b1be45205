/*
 * Carries a sign-off record as public fields. Each role holds a name, a date and a note, all
 * strings, while HBackDate alone is a DateTime. Nothing orders the sign-offs or ties them to
 * HStatus.
 */
using System;

namespace Model
{
    /// <summary>
    /// 需求评审会签表
    /// </summary>
    public class ClsXs_SeSampleBill_Extend_Model
    {
        public string HBillNo;
        public string HCusNumber;
        public string HReceiveStatus;
        public string HRequester;
        public string HSelType;
        public string HRequesterDate;
        public string HRequesterNote;
        /// <summary>
        /// A long with no allowed values defined here.
        /// </summary>
        public long HStatus;
        public long HItemID;
        public string HBacker;
        /// <summary>
        /// The only DateTime among the date fields, so it reads DateTime.MinValue when unset, while
        /// the string dates read null.
        /// </summary>
        public DateTime HBackDate;
        public double HReceiveMoney;
        public string HManager;
        public string HManagerDate;
        public string HManagerNote;
        public string HAccManager;
        public string HAccManagerDate;
        public string HAccManagerNote;
        public string HLstManager;
        public string HLstManagerDate;
        public string HLstManagerNote;
        public string HProdMan;
        public string HProdManDate;
        public string HProdManNote;

        public ClsXs_SeSampleBill_Extend_Model()
        { }
    }
}
