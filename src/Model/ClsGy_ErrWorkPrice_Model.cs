/*
 * Adds one Single amount, HPayMoney, to the inherited base fields.
 */
using System;
using DBUtility;

namespace Model
{
    /// <summary>
    /// 异常工价设置
    /// </summary>
    public class ClsGy_ErrWorkPrice_Model : ClsGy_Base_Model
    {
        public Single HPayMoney;

        public ClsGy_ErrWorkPrice_Model()
        { }
    }
}
