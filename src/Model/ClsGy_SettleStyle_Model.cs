/*
 * Adds no fields or logic of its own beyond the inherited ClsGy_Base_Model members.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 结算方式设置
    /// </summary>
    public class ClsGy_SettleStyle_Model : ClsGy_Base_Model
    {
        public ClsGy_SettleStyle_Model()
        { }
    }
}
