/*
 * Extends the inherited base fields with HDeptID and HDeptNumber side by side, plus HProcID and
 * HBarCode.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 不良原因设置
    /// </summary>
    public class ClsGy_BadReason_Model : ClsGy_Base_Model
    {
        public long HDeptID;
        public string HDeptNumber;
        public long HProcID;
        public string HBarCode;

        public ClsGy_BadReason_Model()
        { }
    }
}
