/*
 * Adds only a long HWHID to the inherited base model; it defaults to 0.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 仓位组设置
    /// </summary>
    public class ClsGy_StockPlaceGroup_Model : ClsGy_Base_Model
    {
        public long HWHID;

        public ClsGy_StockPlaceGroup_Model()
        { }
    }
}
