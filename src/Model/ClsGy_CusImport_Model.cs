/*
 * Adds no fields or behaviour to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 客户重要性设置
    /// </summary>
    public class ClsGy_CusImport_Model : ClsGy_Base_Model
    {
        public ClsGy_CusImport_Model()
        { }
    }
}
