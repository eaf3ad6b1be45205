/*
 * Extends the inherited base fields with BOM, routing and unit IDs, stock levels, prices and
 * English texts, all public fields with no behaviour.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 物料设置
    /// </summary>
    public class ClsGy_Material_Model : ClsGy_Base_Model
    {
        public long HBomID;
        public long HMaterClsID;
        public long HMaterTypeID;
        public string HModel;
        public long HRoutingID;
        public long HUnitGroupID;
        public long HUnitID;
        public long HWhID;
        public double HHighStock;
        public double HKeepDays;
        public double HLowStock;
        public double HOrderPrice;
        public double HSafeStock;
        public double HSalePrice;
        public long HSecUnitID;
        public double HSecUnitRate;
        public string HColor;
        public double HPlanPrice;
        public double HQtyMax;
        public double HQtyMin;
        public string HSubjoin;
        public string HSubjoin2;
        public string HVersion;
        /// <summary>
        /// HstdPrice uses a lowercase s, unlike the other price fields, so callers must match that
        /// exact name.
        /// </summary>
        public double HstdPrice;
        public string HEngModel;
        public string HEngName;
        public long HPropertyTypeID;
        public long HSPGroupID;
        public long HSPID;
        /// <summary>
        /// HUnitNumber and HUnitName sit beside HUnitID, and nothing in this class keeps them in
        /// step.
        /// </summary>
        public string HUnitNumber;
        public string HUnitName;

        public ClsGy_Material_Model()
        { }
    }
}
