/*
 * Adds no fields or logic of its own; all its state comes from ClsGy_Base_Model.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 供应商等级设置
    /// </summary>
    public class ClsGy_SupStatus_Model : ClsGy_Base_Model
    {
        public ClsGy_SupStatus_Model()
        { }
    }
}
