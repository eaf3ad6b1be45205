/*
 * Adds one string field, HType, to the base model; it starts as null.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 供应商指标设置
    /// </summary>
    public class ClsGy_SupTarget_Model : ClsGy_Base_Model
    {
        public string HType;

        public ClsGy_SupTarget_Model()
        { }
    }
}
