/*
 * Adds HPrice and HRate, both doubles, to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 费用项目设置
    /// </summary>
    public class ClsGy_ItemMoney_Model : ClsGy_Base_Model
    {
        public double HPrice;
        public double HRate;

        public ClsGy_ItemMoney_Model()
        { }
    }
}
