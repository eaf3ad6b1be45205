/*
 * Adds no fields or behaviour to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 规格型号设置
    /// </summary>
    public class ClsGy_Model_Model : ClsGy_Base_Model
    {
        public ClsGy_Model_Model()
        { }
    }
}
