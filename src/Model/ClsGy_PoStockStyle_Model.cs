/*
 * Adds no fields or behaviour to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 采购方式设置
    /// </summary>
    public class ClsGy_PoStockStyle_Model : ClsGy_Base_Model
    {
        public ClsGy_PoStockStyle_Model()
        { }
    }
}
