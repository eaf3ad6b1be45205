/*
 * Extends ClsGy_Base_Model with three long ID fields that read as 0 until set.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 项目工程设置
    /// </summary>
    public class ClsGy_Project_Model : ClsGy_Base_Model
    {
        public long HCusID;
        public long HDeptID;
        public long HEmpID;

        public ClsGy_Project_Model()
        { }
    }
}
