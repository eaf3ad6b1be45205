/*
 * Adds no fields or behaviour to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 处理方案
    /// </summary>
    public class ClsGy_DisposeWay_Model : ClsGy_Base_Model
    {
        public ClsGy_DisposeWay_Model()
        { }
    }
}
