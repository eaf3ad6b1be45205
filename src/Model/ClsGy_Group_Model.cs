/*
 * Adds HEmpQty, HDeptID and HDeptNumber side by side, HProcID and HBarCode to the inherited base
 * fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 班组设置
    /// </summary>
    public class ClsGy_Group_Model : ClsGy_Base_Model
    {
        public long HEmpQty;
        public long HDeptID;
        public long HProcID;
        public string HDeptNumber;
        public string HBarCode;

        public ClsGy_Group_Model()
        { }
    }
}
