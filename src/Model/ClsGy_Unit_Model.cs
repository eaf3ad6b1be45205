using System;
using DBUtility;

namespace Model
{
    /// <summary>
    /// 计量单位
    /// </summary>
    public class ClsGy_Unit_Model : ClsGy_Base_Model
    {
        /// <summary>
        /// 换算率
        /// </summary>
        public Single HRate;
        /// <summary>
        /// 是否标准
        /// </summary>
        public bool HStandard;

        public ClsGy_Unit_Model()
        { }

    }
}
