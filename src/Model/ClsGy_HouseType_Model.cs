/*
 * Adds one double, HArea, to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 户型设置
    /// </summary>
    public class ClsGy_HouseType_Model : ClsGy_Base_Model
    {
        public double HArea;

        public ClsGy_HouseType_Model()
        { }
    }
}
