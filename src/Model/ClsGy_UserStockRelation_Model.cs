/*
 * A standalone pair, with no base class, linking a string HUserID to a long HWHID.
 */
using System;

namespace Model
{
    /// <summary>
    /// 用户仓库权限表
    /// </summary>
    public class ClsGy_UserStockRelation_Model
    {
        public long HWHID;
        public string HUserID;

        public ClsGy_UserStockRelation_Model()
        { }
    }
}
