/*
 * Base for the derived setting models, which inherit these public fields and add their own; it has
 * no behaviour, and the empty constructor leaves strings null, numbers 0 and flags false.
 */
using System;

namespace Model
{
    /// <summary>
    /// 基础资料公共字段
    /// </summary>
    public class ClsGy_Base_Model
    {
        public long HItemID;
        public string HNumber;
        public string HName;
        public string HShortNumber;
        public string HHelpCode;
        public long HParentID;
        public long HLevel;
        public bool HEndFlag;
        public bool HStopflag;
        public string HRemark;

        public ClsGy_Base_Model()
        { }
    }
}
