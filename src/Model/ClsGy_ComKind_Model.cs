/*
 * Adds no fields or behaviour to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 公司性质设置
    /// </summary>
    public class ClsGy_ComKind_Model : ClsGy_Base_Model
    {
        public ClsGy_ComKind_Model()
        { }
    }
}
