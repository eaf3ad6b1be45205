/*
 * Adds nothing to the inherited base fields; all its data lives there.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 档案柜设置
    /// </summary>
    public class ClsGy_ArchivesArk_Model : ClsGy_Base_Model
    {
        public ClsGy_ArchivesArk_Model()
        { }
    }
}
