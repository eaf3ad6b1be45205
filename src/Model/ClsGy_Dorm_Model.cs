/*
 * Adds one long, HQty, to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 宿舍设置
    /// </summary>
    public class ClsGy_Dorm_Model : ClsGy_Base_Model
    {
        public long HQty;

        public ClsGy_Dorm_Model()
        { }
    }
}
