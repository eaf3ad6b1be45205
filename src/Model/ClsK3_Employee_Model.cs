using System;

namespace Model
{
    /// <summary>
    /// 职员设置
    /// </summary>
    public class ClsK3_Employee_Model
    {
        public long HItemID;
        public string HNumber;
        public string HName;
        public bool HStopflag;
        public string HRemark;

        public ClsK3_Employee_Model()
        { }
    }
}
