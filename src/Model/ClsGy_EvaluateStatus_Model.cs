/*
 * Adds no fields or behaviour to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 评价情况设置
    /// </summary>
    public class ClsGy_EvaluateStatus_Model : ClsGy_Base_Model
    {
        public ClsGy_EvaluateStatus_Model()
        { }
    }
}
