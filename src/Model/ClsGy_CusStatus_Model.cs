/*
 * Adds no fields or behaviour to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 客户状态设置
    /// </summary>
    public class ClsGy_CusStatus_Model : ClsGy_Base_Model
    {
        public ClsGy_CusStatus_Model()
        { }
    }
}
