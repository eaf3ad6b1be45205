/*
 * Adds no fields or behaviour to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 岗位设置
    /// </summary>
    public class ClsGy_Post_Model : ClsGy_Base_Model
    {
        public ClsGy_Post_Model()
        { }
    }
}
