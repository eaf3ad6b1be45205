/*
 * Adds one string, HEnglishName, to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 支付方式
    /// </summary>
    public class ClsGy_PaymentMode_Model : ClsGy_Base_Model
    {
        public string HEnglishName;

        public ClsGy_PaymentMode_Model()
        { }
    }
}
