/*
 * Adds HHolidayDate to the inherited base fields, stored as a string rather than DateTime.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 节假日设置
    /// </summary>
    public class ClsGy_Holiday_Model : ClsGy_Base_Model
    {
        public string HHolidayDate;

        public ClsGy_Holiday_Model()
        { }
    }
}
