/*
 * Adds a customer ID and a material ID to the inherited base fields, holding both in one record.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 客户对应物料设置
    /// </summary>
    public class ClsGy_MateNumRelation_Model : ClsGy_Base_Model
    {
        public long HCusID;
        public long HMaterID;

        public ClsGy_MateNumRelation_Model()
        { }
    }
}
