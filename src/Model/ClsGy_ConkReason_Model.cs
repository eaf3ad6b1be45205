/*
 * Adds a free-text string, HExplanation, to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 故障原因设置
    /// </summary>
    public class ClsGy_ConkReason_Model : ClsGy_Base_Model
    {
        public string HExplanation;

        public ClsGy_ConkReason_Model()
        { }
    }
}
