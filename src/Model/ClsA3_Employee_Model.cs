/*
 * Plain data holder for one employee: code, barcode, ID, name, disabled flag and remark, all as
 * public fields.
 */
using System;

namespace Model
{
    /// <summary>
    /// 职员设置
    /// </summary>
    public class ClsA3_Employee_Model
    {
        public string HNumber;
        public string HBarCode;
        public long HItemID;
        public string HName;
        public bool HStopflag;
        public string HRemark;

        public ClsA3_Employee_Model()
        { }
    }
}
