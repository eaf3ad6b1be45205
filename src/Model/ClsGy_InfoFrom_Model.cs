/*
 * Adds no fields or behaviour to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 情报来源设置
    /// </summary>
    public class ClsGy_InfoFrom_Model : ClsGy_Base_Model
    {
        public ClsGy_InfoFrom_Model()
        { }
    }
}
