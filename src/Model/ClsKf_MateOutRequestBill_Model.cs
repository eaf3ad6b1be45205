/*
 * Carries only a long HInterID and a string HBillNo.
 */
using System;

namespace Model
{
    /// <summary>
    /// 领料申请单设置
    /// </summary>
    public class ClsKf_MateOutRequestBill_Model
    {
        public long HInterID;
        public string HBillNo;

        public ClsKf_MateOutRequestBill_Model()
        { }
    }
}
