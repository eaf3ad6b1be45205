/*
 * Holds only a long HItemID with a code and a name string, and no logic.
 */
using System;

namespace Model
{
    /// <summary>
    /// 物料分类设置
    /// </summary>
    public class ClsK3_MaterType_Model
    {
        public long HItemID;
        public string HNumber;
        public string HName;

        public ClsK3_MaterType_Model()
        { }
    }
}
