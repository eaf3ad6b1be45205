/*
 * Standalone public fields, not derived from the base model, with no behaviour. It holds both a
 * string HCardNo and a long HCardID, and HMakeDate is DateTime here, unlike the string make dates
 * elsewhere.
 */
using System;

namespace Model
{
    /// <summary>
    /// IC卡管理设置
    /// </summary>
    public class ClsGy_ICCard_Model
    {
        public long HItemID;
        public string HCardNo;
        public long HCardID;
        public long HEmpID;
        public string HRemark;
        public string HMaker;
        public string HCardType;
        public DateTime HMakeDate;
        public bool HStopflag;
        public long HK3UserID;

        public ClsGy_ICCard_Model()
        { }
    }
}
