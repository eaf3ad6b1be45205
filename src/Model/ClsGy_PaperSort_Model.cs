/*
 * Adds no fields or behaviour to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 证件类别设置
    /// </summary>
    public class ClsGy_PaperSort_Model : ClsGy_Base_Model
    {
        public ClsGy_PaperSort_Model()
        { }
    }
}
