/*
 * Adds no fields or logic of its own beyond the inherited ClsGy_Base_Model members.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 供应商分类设置
    /// </summary>
    public class ClsGy_SupType_Model : ClsGy_Base_Model
    {
        public ClsGy_SupType_Model()
        { }
    }
}
