/*
 * A flat row tying one HBarCode to material, process, warehouse, stock-place and group IDs, with
 * HQty and HPieceQty as doubles and the source document's type and IDs. Unset long IDs read as 0,
 * unset strings as null.
 */
using System;

namespace Model
{
    /// <summary>
    /// 出入库条码临时表
    /// </summary>
    public class ClsKF_PonderationBillMain_Temp
    {
        public long HItemID;
        public long HInterID;
        public string HBarCode;
        public long HMaterID;
        public long HProcID;
        public long HWhID;
        public long HSCWHID;
        public long HStockPlaceID;
        public long HOutStockPlaceID;
        public long HGroupID;
        public double HQty;
        public double HPieceQty;
        public string HAddr;
        public string HSourceBillType;
        public long HSourceInterID;
        public long HSourceEntryID;

        public ClsKF_PonderationBillMain_Temp()
        { }
    }
}
