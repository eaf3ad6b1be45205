/*
 * Adds one long, HBuildingID, to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 采集器设置
    /// </summary>
    public class ClsGy_Collect_Model : ClsGy_Base_Model
    {
        public long HBuildingID;

        public ClsGy_Collect_Model()
        { }
    }
}
