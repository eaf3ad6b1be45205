/*
 * Adds no fields or logic of its own beyond the inherited ClsGy_Base_Model members.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 维修方式设置
    /// </summary>
    public class ClsGy_RepairType_Model : ClsGy_Base_Model
    {
        public ClsGy_RepairType_Model()
        { }
    }
}
