/*
 * Holds only a long HItemID with a code and a name string.
 */
using System;

namespace Model
{
    /// <summary>
    /// K3用户设置
    /// </summary>
    public class ClsK3_User_Model
    {
        public long HItemID;
        public string HNumber;
        public string HName;

        public ClsK3_User_Model()
        { }
    }
}
