/*
 * Adds no fields or behaviour to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 客户来源
    /// </summary>
    public class ClsGy_CusFrom_Model : ClsGy_Base_Model
    {
        public ClsGy_CusFrom_Model()
        { }
    }
}
