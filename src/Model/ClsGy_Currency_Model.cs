/*
 * Adds a double HExchangeRate and a long HScale to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 货币设置
    /// </summary>
    public class ClsGy_Currency_Model : ClsGy_Base_Model
    {
        public double HExchangeRate;
        public long HScale;

        public ClsGy_Currency_Model()
        { }
    }
}
