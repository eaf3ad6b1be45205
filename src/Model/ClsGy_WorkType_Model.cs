/*
 * Adds HPayMoney as a 32-bit Single, so money amounts are held only approximately.
 */
using System;
using DBUtility;

namespace Model
{
    /// <summary>
    /// 工种设置
    /// </summary>
    public class ClsGy_WorkType_Model : ClsGy_Base_Model
    {
        public Single HPayMoney;

        public ClsGy_WorkType_Model()
        { }
    }
}
