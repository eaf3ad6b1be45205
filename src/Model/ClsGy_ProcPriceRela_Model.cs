/*
 * Adds one long, HMaterID, to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 定额归集设置
    /// </summary>
    public class ClsGy_ProcPriceRela_Model : ClsGy_Base_Model
    {
        public long HMaterID;

        public ClsGy_ProcPriceRela_Model()
        { }
    }
}
