/*
 * Adds HAccFlag, held as a long rather than a bool, to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 成本中心设置
    /// </summary>
    public class ClsGy_CostCenter_Model : ClsGy_Base_Model
    {
        public long HAccFlag;

        public ClsGy_CostCenter_Model()
        { }
    }
}
