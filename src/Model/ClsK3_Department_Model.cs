/*
 * Holds only a long HItemID, a code string and a long HProcID; unset IDs read as 0.
 */
using System;

namespace Model
{
    /// <summary>
    /// 部门设置
    /// </summary>
    public class ClsK3_Department_Model
    {
        public long HItemID;
        public string HNumber;
        public long HProcID;

        public ClsK3_Department_Model()
        { }
    }
}
