/*
 * Extends the inherited base fields with caption, data type, default value, length, SQL column,
 * table and search settings; it has no behaviour.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 扣补资料设置
    /// </summary>
    public class ClsGy_DuSubsidyItem_Model : ClsGy_Base_Model
    {
        public string HCaption;
        public string HDataType;
        /// <summary>
        /// Stored as text whatever HDataType says, so callers convert it themselves.
        /// </summary>
        public string HDefaultValue;
        public int HLength;
        public bool HMustSave;
        public string HSQLColumnName;
        public string HSearch;
        public string HSearchTable;
        public long HSno;
        public bool HSys;
        public string HTable;
        public string HType;

        public ClsGy_DuSubsidyItem_Model()
        { }
    }
}
