/*
 * Holds only a long HItemID with a code and a name string, and no logic.
 */
using System;

namespace Model
{
    /// <summary>
    /// 辅助属性设置
    /// </summary>
    public class ClsK3_Property_Model
    {
        public long HItemID;
        public string HNumber;
        public string HName;

        public ClsK3_Property_Model()
        { }
    }
}
