/*
 * Plain data holder for one material: code, barcode, ID, name, model, disabled flag and remark,
 * all as public fields.
 */
using System;

namespace Model
{
    /// <summary>
    /// 物料设置
    /// </summary>
    public class ClsA3_Material_Model
    {
        public string HNumber;
        public string HBarCode;
        public long HItemID;
        public string HName;
        public string HModel;
        public bool HStopflag;
        public string HRemark;

        public ClsA3_Material_Model()
        { }
    }
}
