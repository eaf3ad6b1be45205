/*
 * Adds no fields or logic of its own beyond the inherited ClsGy_Base_Model members.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 工艺路线大类设置
    /// </summary>
    public class ClsGy_RoutingGroup_Model : ClsGy_Base_Model
    {
        public ClsGy_RoutingGroup_Model()
        { }
    }
}
