/*
 * Adds one long, HDeptID, to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 工段设置
    /// </summary>
    public class ClsGy_ProcMul_Model : ClsGy_Base_Model
    {
        public long HDeptID;

        public ClsGy_ProcMul_Model()
        { }
    }
}
