/*
 * Adds one long, HSNo, to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 委外工序设置
    /// </summary>
    public class ClsGy_ProcComm_Model : ClsGy_Base_Model
    {
        public long HSNo;

        public ClsGy_ProcComm_Model()
        { }
    }
}
