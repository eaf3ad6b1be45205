/*
 * Adds no fields or logic of its own; all its state comes from ClsGy_Base_Model.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 补贴设置
    /// </summary>
    public class ClsGy_SubsidyItem_Model : ClsGy_Base_Model
    {
        public ClsGy_SubsidyItem_Model()
        { }
    }
}
