/*
 * Adds no fields or behaviour to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 保养项目设置
    /// </summary>
    public class ClsGy_Maintain_Model : ClsGy_Base_Model
    {
        public ClsGy_Maintain_Model()
        { }
    }
}
