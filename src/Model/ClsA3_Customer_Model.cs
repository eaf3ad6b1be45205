/*
 * Plain data holder for one customer: ID, code, barcode, name, disabled flag and remark, all as
 * public fields.
 */
using System;

namespace Model
{
    /// <summary>
    /// 客户设置
    /// </summary>
    public class ClsA3_Customer_Model
    {
        public long HItemID;
        public string HNumber;
        public string HBarCode;
        public string HName;
        public bool HStopflag;
        public string HRemark;

        public ClsA3_Customer_Model()
        { }
    }
}
