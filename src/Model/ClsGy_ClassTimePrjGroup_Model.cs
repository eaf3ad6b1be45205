/*
 * Adds two long IDs, HDeptID and HGroupID, to the inherited base fields; both default to 0.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 核算方式组设置
    /// </summary>
    public class ClsGy_ClassTimePrjGroup_Model : ClsGy_Base_Model
    {
        public long HDeptID;
        public long HGroupID;

        public ClsGy_ClassTimePrjGroup_Model()
        { }
    }
}
