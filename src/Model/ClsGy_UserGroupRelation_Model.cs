/*
 * A standalone pair, with no base class, linking a string HUserID to a long HGroupID.
 */
using System;

namespace Model
{
    /// <summary>
    /// 用户班组权限表
    /// </summary>
    public class ClsGy_UserGroupRelation_Model
    {
        public long HGroupID;
        public string HUserID;

        public ClsGy_UserGroupRelation_Model()
        { }
    }
}
