/*
 * Extends ClsGy_Base_Model with a flat set of public fields: string codes, long IDs that default
 * to 0, and double time or quantity figures, with no validation.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 生产资源设置
    /// </summary>
    public class ClsGy_Source_Model : ClsGy_Base_Model
    {
        public string HBarCode;
        public long HCenterID;
        public long HClassCount;
        public long HEquipFileID_K3;
        public double HMaxWorkTimes;
        public double HMinAdd;
        public long HProcID;
        public long HRelationID;
        public string HType;
        public double HWorkTimes;

        public ClsGy_Source_Model()
        { }
    }
}
