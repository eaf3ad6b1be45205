/*
 * Holds one delivery review sign-off record: customer, received money, requester, account and list
 * manager notes, and status.
 */
using System;

namespace Model
{
    /// <summary>
    /// 发货评审会签表
    /// </summary>
    public class ClsA3_SellOutBill_CheckExtend_Model
    {
        public string HBillNo;
        public string HCusNumber;
        public double HReceiveMoney;
        public string HReceiveStatus;
        public string HReceiveType;
        public string HRequester;
        /// <summary>
        /// Most dates here are strings. Only HBackDate is a DateTime, and it is DateTime.MinValue
        /// on a new instance.
        /// </summary>
        public string HRequesterDate;
        public string HRequesterNote;
        public long HStatus;
        public long HItemID;
        public string HBacker;
        public DateTime HBackDate;
        public string HAccManager;
        public string HAccManagerDate;
        public string HAccManagerNote;
        public string HLstManager;
        public string HLstManagerDate;
        public string HLstManagerNote;

        public ClsA3_SellOutBill_CheckExtend_Model()
        { }
    }
}
