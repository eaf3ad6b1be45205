/*
 * Adds two strings, HBankNo and HBankNoName, to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 银行设置
    /// </summary>
    public class ClsGy_Bank_Model : ClsGy_Base_Model
    {
        public string HBankNo;
        public string HBankNoName;

        public ClsGy_Bank_Model()
        { }
    }
}
