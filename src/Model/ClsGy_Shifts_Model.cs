/*
 * Extends ClsGy_Base_Model with shift fields; HBeginTimes and HEndTimes are plain strings, so
 * nothing here parses or checks their format.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 班次设置
    /// </summary>
    public class ClsGy_Shifts_Model : ClsGy_Base_Model
    {
        public string HBeginTimes;
        public long HDeptID;
        public string HEndTimes;
        public double HWorkTimes;

        public ClsGy_Shifts_Model()
        { }
    }
}
