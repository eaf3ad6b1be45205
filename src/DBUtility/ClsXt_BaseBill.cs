/*
 * Base class for bills stored as one header table and up to four entry tables, all keyed by
 * HInterID. Subclasses override show, add and modify, which return false here. DeleteBill removes
 * every part, plus the subclass's related data, in one transaction on the shared connection.
 */
using System;
using Pub_Class;

namespace DBUtility
{
    /// <summary>
    /// 单据基类：表头 MvarItemKey，表体 MvarItemKeySub 至 MvarItemKeySub4，以 HInterID 相连
    /// </summary>
    public class ClsXt_BaseBill
    {
        public string MvarItemKey = "";
        public string MvarItemKeySub = "";
        public string MvarItemKeySub2 = "";
        public string MvarItemKeySub3 = "";
        public string MvarItemKeySub4 = "";
        public string MvarReportTitle = "";
        public string BillType = "";
        public string HBillSubType = "";
        /// <summary>
        /// There is one connection per bill object, so the transaction begun in DeleteBill covers
        /// every statement run through it, including those in DeleteRelation.
        /// </summary>
        public SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();

        public virtual bool ShowBill(long lngBillKey, ref string sReturn)
        {
            return false;
        }

        public virtual bool AddBill(ref string sReturn)
        {
            return false;
        }

        public virtual bool ModifyBill(long lngBillKey, ref string sReturn)
        {
            return false;
        }

        /// <summary>
        /// 删除单据：表头和各表体在一个事务中按 HInterID 删除
        /// </summary>
        public virtual bool DeleteBill(long lngBillKey, ref string sReturn)
        {
            try
            {
                oCn.BeginTran();
                foreach (string sTable in new string[] { MvarItemKey, MvarItemKeySub, MvarItemKeySub2, MvarItemKeySub3, MvarItemKeySub4 })
                {
                    // Unused entry tables stay empty and are skipped: a bill with only
                    // MvarItemKeySub set runs two deletes.
                    if (!string.IsNullOrEmpty(sTable))
                        oCn.RunProc("Delete from " + sTable + " Where HInterID=@HInterID", ref sReturn, oCn.CreatePara("@HInterID", lngBillKey));
                }
                // This runs before Commit, so related changes are committed or rolled back
                // together with the deletes.
                DeleteRelation(ref sReturn, lngBillKey);
                oCn.Commit();
                sReturn = "删除单据成功！";
                return true;
            }
            catch (Exception ex)
            {
                // On failure the message goes to sReturn, the transaction is rolled back and the
                // exception is rethrown.
                sReturn = ex.Message;
                oCn.RollBack();
                throw ex;
            }
        }

        /// <summary>
        /// 删除或修改单据时处理关联数据，由子类实现
        /// </summary>
        public virtual void DeleteRelation(ref string sReturn, long lngBillKey)
        {
        }
    }
}
