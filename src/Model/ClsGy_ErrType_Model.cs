/*
 * Adds one bar code string to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 异常类型设置
    /// </summary>
    public class ClsGy_ErrType_Model : ClsGy_Base_Model
    {
        public string HBarCode;

        public ClsGy_ErrType_Model()
        { }
    }
}
