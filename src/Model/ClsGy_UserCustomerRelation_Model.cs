/*
 * A standalone pair, with no base class, linking a string HUserID to a long HCusID.
 */
using System;

namespace Model
{
    /// <summary>
    /// 用户客户权限表
    /// </summary>
    public class ClsGy_UserCustomerRelation_Model
    {
        public long HCusID;
        public string HUserID;

        public ClsGy_UserCustomerRelation_Model()
        { }
    }
}
