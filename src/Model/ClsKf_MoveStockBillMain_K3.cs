/*
 * A header record whose HBillerID and FBillerID are two separate long fields, so setting one
 * leaves the other at 0. Only HDate is a DateTime; HCheckDate is a string.
 */
using System;

namespace Model
{
    /// <summary>
    /// 调拨单表头
    /// </summary>
    public class ClsKf_MoveStockBillMain_K3
    {
        public long HBillerID;
        public string HBillType;
        public long HInterID;
        public string HBillNo;
        public DateTime HDate;
        public string HRemark;
        public long HDeptID;
        public long HEmpID;
        public long HSecManagerID;
        public long HKeeperID;
        public string HCheckDate;
        public string HMaker;
        public string HChecker;
        public long HSCWHID;
        public long FBillerID;

        public ClsKf_MoveStockBillMain_K3()
        { }
    }
}
