/*
 * Adds no fields or behaviour to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 活动类型
    /// </summary>
    public class ClsGy_CampaignType_Model : ClsGy_Base_Model
    {
        public ClsGy_CampaignType_Model()
        { }
    }
}
