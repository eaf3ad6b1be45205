/*
 * Adds no fields or behaviour to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 客户分类设置
    /// </summary>
    public class ClsGy_CusType_Model : ClsGy_Base_Model
    {
        public ClsGy_CusType_Model()
        { }
    }
}
