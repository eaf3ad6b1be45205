/*
 * Adds no fields or behaviour to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 车辆厂家设置
    /// </summary>
    public class ClsGy_Factory_Model : ClsGy_Base_Model
    {
        public ClsGy_Factory_Model()
        { }
    }
}
