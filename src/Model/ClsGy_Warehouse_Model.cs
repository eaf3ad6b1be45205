/*
 * Extends the base model with a long HEmpID and two free-text strings, HAddress and HPhone.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 仓库设置
    /// </summary>
    public class ClsGy_Warehouse_Model : ClsGy_Base_Model
    {
        public long HEmpID;
        public string HAddress;
        public string HPhone;

        public ClsGy_Warehouse_Model()
        { }
    }
}
