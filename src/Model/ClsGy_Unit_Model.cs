using DBUtility;

namespace Model
{
    /// <summary>
    /// 计量单位设置
    /// </summary>
    public class ClsGy_Unit_Model : ClsGy_Base_Model
    {
        public Single HRate;
        public bool HStandard;

        public ClsGy_Unit_Model()
        { }
    }
}
