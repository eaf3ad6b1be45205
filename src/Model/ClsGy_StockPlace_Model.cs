/*
 * Adds a long HSPGroupID and a bool HStandard, which defaults to false, to the base model.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 仓位设置
    /// </summary>
    public class ClsGy_StockPlace_Model : ClsGy_Base_Model
    {
        public long HSPGroupID;
        public bool HStandard;

        public ClsGy_StockPlace_Model()
        { }
    }
}
