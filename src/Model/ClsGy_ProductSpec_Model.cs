/*
 * Adds no fields or logic of its own beyond the inherited ClsGy_Base_Model members.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 产品特性设置
    /// </summary>
    public class ClsGy_ProductSpec_Model : ClsGy_Base_Model
    {
        public ClsGy_ProductSpec_Model()
        { }
    }
}
