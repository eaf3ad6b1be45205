/*
 * Quantity-unit model adding no members beyond ClsGy_Base_Model.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 数量单位档案
    /// </summary>
    public class ClsA3_Unit_Model : ClsGy_Base_Model
    {
        public ClsA3_Unit_Model()
        { }

    }
}
