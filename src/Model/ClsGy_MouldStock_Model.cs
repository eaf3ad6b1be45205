/*
 * Adds one address string, HAddress, to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 仓库设置
    /// </summary>
    public class ClsGy_MouldStock_Model : ClsGy_Base_Model
    {
        public string HAddress;

        public ClsGy_MouldStock_Model()
        { }
    }
}
