/*
 * Extends the inherited base fields with department, HProcMulID, price and flag values; it has no
 * behaviour.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 工序设置
    /// </summary>
    public class ClsGy_Process_Model : ClsGy_Base_Model
    {
        public bool HAutoTrunFlag;
        public string HBarCode;
        public string HBillSubType;
        public long HDeptID;
        public string HDeptNumber;
        /// <summary>
        /// Doubles here, unlike the Single HFixPrice in the price row model, so copying between
        /// them can lose precision.
        /// </summary>
        public double HFixPrice;
        public double HOverFixPrice;
        public long HProcMulID;
        public long HProcessID_K3;
        public long HSNo;
        public bool HTypeCount;
        public bool HTypeFlow;

        public ClsGy_Process_Model()
        { }
    }
}
