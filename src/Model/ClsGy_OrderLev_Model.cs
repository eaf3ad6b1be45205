/*
 * Adds one int, HYX, to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 订单等级设置
    /// </summary>
    public class ClsGy_OrderLev_Model : ClsGy_Base_Model
    {
        public int HYX;

        public ClsGy_OrderLev_Model()
        { }
    }
}
