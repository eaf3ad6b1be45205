/*
 * Adds no fields or logic of its own; all its state comes from ClsGy_Base_Model.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 营销类型设置
    /// </summary>
    public class ClsGy_SellType_Model : ClsGy_Base_Model
    {
        public ClsGy_SellType_Model()
        { }
    }
}
