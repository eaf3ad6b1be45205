/*
 * Adds no fields or behaviour to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 生产类型设置
    /// </summary>
    public class ClsGy_ProdType_Model : ClsGy_Base_Model
    {
        public ClsGy_ProdType_Model()
        { }
    }
}
