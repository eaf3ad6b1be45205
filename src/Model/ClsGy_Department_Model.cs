/*
 * Holds only ID, number and name, declared directly rather than inherited from the base model.
 */
using System;

namespace Model
{
    /// <summary>
    /// 部门设置
    /// </summary>
    public class ClsGy_Department_Model
    {
        public long HItemID;
        public string HNumber;
        public string HName;

        public ClsGy_Department_Model()
        { }
    }
}
