/*
 * Adds no fields or behaviour to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 公司规模设置
    /// </summary>
    public class ClsGy_ComScope_Model : ClsGy_Base_Model
    {
        public ClsGy_ComScope_Model()
        { }
    }
}
