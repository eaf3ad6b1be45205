/*
 * Adds no fields or logic of its own beyond the inherited ClsGy_Base_Model members.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 计量单位组设置
    /// </summary>
    public class ClsGy_UnitGroup_Model : ClsGy_Base_Model
    {
        public ClsGy_UnitGroup_Model()
        { }
    }
}
