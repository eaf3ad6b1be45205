/*
 * Extends the base model with IDs, codes and figures; HQty is a whole-number long, while
 * HWorkTimes and HDayMoney are doubles.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 工作中心设置
    /// </summary>
    public class ClsGy_WorkCenter_Model : ClsGy_Base_Model
    {
        public long HDeptID;
        public long HQty;
        public double HWorkTimes;
        public string HBarCode;
        public string HDeptNumber;
        public long HProcID;
        public double HDayMoney;

        public ClsGy_WorkCenter_Model()
        { }
    }
}
