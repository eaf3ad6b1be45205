/*
 * Adds no fields or logic of its own beyond the inherited ClsGy_Base_Model members.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 出库类型设置
    /// </summary>
    public class ClsGy_StockOutStyle_Model : ClsGy_Base_Model
    {
        public ClsGy_StockOutStyle_Model()
        { }
    }
}
