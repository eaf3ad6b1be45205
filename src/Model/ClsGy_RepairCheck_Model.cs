/*
 * Adds no fields or logic of its own; all its state comes from ClsGy_Base_Model.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 维修验收项目设置
    /// </summary>
    public class ClsGy_RepairCheck_Model : ClsGy_Base_Model
    {
        public ClsGy_RepairCheck_Model()
        { }
    }
}
