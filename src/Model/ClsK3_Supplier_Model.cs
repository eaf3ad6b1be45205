using System;

namespace Model
{
    /// <summary>
    /// 供应商设置
    /// </summary>
    public class ClsK3_Supplier_Model
    {
        public long HItemID;
        public string HNumber;
        public string HName;
        public bool HStopflag;
        public string HRemark;

        public ClsK3_Supplier_Model()
        { }
    }
}
