/*
 * Adds no fields or behaviour to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 定额归集组设置
    /// </summary>
    public class ClsGy_ProcPriceRelaGroup_Model : ClsGy_Base_Model
    {
        public ClsGy_ProcPriceRelaGroup_Model()
        { }
    }
}
