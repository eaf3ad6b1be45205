/*
 * Adds two strings, HCIQNo and HEngName, to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 港口设置
    /// </summary>
    public class ClsGy_Port_Model : ClsGy_Base_Model
    {
        public string HCIQNo;
        public string HEngName;

        public ClsGy_Port_Model()
        { }
    }
}
