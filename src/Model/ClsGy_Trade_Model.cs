/*
 * Adds no fields or logic of its own; all its state comes from ClsGy_Base_Model.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 所属行业设置
    /// </summary>
    public class ClsGy_Trade_Model : ClsGy_Base_Model
    {
        public ClsGy_Trade_Model()
        { }
    }
}
