/*
 * Adds no fields or logic of its own beyond the inherited ClsGy_Base_Model members.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 服务类型设置
    /// </summary>
    public class ClsGy_SecType_Model : ClsGy_Base_Model
    {
        public ClsGy_SecType_Model()
        { }
    }
}
