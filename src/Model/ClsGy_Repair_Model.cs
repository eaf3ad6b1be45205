/*
 * Adds no fields or logic of its own; all its state comes from ClsGy_Base_Model.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 维修项目设置
    /// </summary>
    public class ClsGy_Repair_Model : ClsGy_Base_Model
    {
        public ClsGy_Repair_Model()
        { }
    }
}
