/*
 * Adds one long, HUserGroupID, to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 职务设置
    /// </summary>
    public class ClsGy_Duty_Model : ClsGy_Base_Model
    {
        public long HUserGroupID;

        public ClsGy_Duty_Model()
        { }
    }
}
