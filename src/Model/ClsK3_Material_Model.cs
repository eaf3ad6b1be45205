/*
 * A standalone record with item, code, unit and flag fields; HQtyDecimal and HPriceDecimal are
 * long values, and HUnitNumber and HUnitName sit beside HUnitID as separate strings that nothing
 * here keeps in step.
 */
using System;

namespace Model
{
    /// <summary>
    /// 物料设置
    /// </summary>
    public class ClsK3_Material_Model
    {
        public long HItemID;
        public string HNumber;
        public string HhgNumber;
        public bool HPhaseFlag;
        public string HBarCode;
        public long HProcID;
        public string HName;
        public string HModel;
        public bool HStopflag;
        public string HRemark;
        public long HUnitID;
        public long HQtyDecimal;
        public long HPriceDecimal;
        public string HUnitNumber;
        public string HUnitName;

        public ClsK3_Material_Model()
        { }
    }
}
