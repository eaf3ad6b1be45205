/*
 * Extends the inherited base fields with a single extra string, HEnglishName.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 地区设置
    /// </summary>
    public class ClsGy_AreaSet_Model : ClsGy_Base_Model
    {
        public string HEnglishName;

        public ClsGy_AreaSet_Model()
        { }
    }
}
