/*
 * Adds two Single amounts, HMadeMoney and HStdPay, to the inherited base fields.
 */
using System;
using DBUtility;

namespace Model
{
    /// <summary>
    /// 设备设置
    /// </summary>
    public class ClsGy_EquipMent_Model : ClsGy_Base_Model
    {
        public Single HMadeMoney;
        public Single HStdPay;

        public ClsGy_EquipMent_Model()
        { }
    }
}
