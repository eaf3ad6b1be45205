/*
 * Adds one long, HFactoryID, to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 车辆设置
    /// </summary>
    public class ClsGy_Car_Model : ClsGy_Base_Model
    {
        public long HFactoryID;

        public ClsGy_Car_Model()
        { }
    }
}
