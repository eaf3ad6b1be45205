/*
 * A standalone record with a long HItemID, code and name strings, and a stop flag that defaults to
 * false.
 */
using System;

namespace Model
{
    /// <summary>
    /// 等量分类设置
    /// </summary>
    public class ClsK3_StockPlaceWeight_Model
    {
        public long HItemID;
        public string HNumber;
        public string HName;
        public bool HStopflag;

        public ClsK3_StockPlaceWeight_Model()
        { }
    }
}
