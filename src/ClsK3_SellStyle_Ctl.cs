/*
 * Saves the link for one K3 sales style into K3_SellStyle_Extend. Between BeginTran and Commit,
 * AddNew first calls the base DeleteByID with oModel.HItemID, then inserts HItemID, HNumber and
 * HRemark from oModel. Any exception triggers RollBack and is rethrown.
 */
using System;
using SQLHelper;
using DBUtility;
using Model;
using Pub_Class;

/*---------------------------------------------------------
 * 功能：销售方式设置控件
 * **********************************************************/

namespace DAL
{
    public class ClsK3_SellStyle_Ctl : ClsGy_Base_Ctl
    {
        ClsCN oCn = new ClsCN();
        public ClsK3_SellStyle_Model oModel;
        public ClsK3_SellStyle_Ctl()
        {
            this.MvarItemKey = "K3_SellStyle_Extend";
            this.MvarReportTitle = "K3销售方式";
            oModel=new ClsK3_SellStyle_Model();
        }
        /// <summary>
        /// 增加一条新的记录----开事务
        /// </summary>
        /// <returns>返回真时表示成功</returns>
        public override bool AddNew()
        {
            try
            {
                oCn.BeginTran();
                // Runs before the insert, so whatever it does for this ID is finished first. The
                // caller must set oModel.HItemID, because that value is inserted exactly as given.
                base.DeleteByID(oModel.HItemID);

                #region 将销售方式关联
                // A null HNumber becomes an empty literal. HRemark is dereferenced directly, so a
                // null HRemark throws NullReferenceException, which rolls back and rethrows.
                oCn.RunProc("Insert into " + MvarItemKey
                    + "  (HItemID,HNumber,HRemark)"
                    + "  Values("
                    + oModel.HItemID.ToString() 
                    + ",'" + (oModel.HNumber == null ? null : oModel.HNumber.Replace("'", "''"))
                    + "','" + oModel.HRemark.ToString().Replace("'", "''") + "')", ref ClsPub.sExeReturnInfo);
                #endregion
                oCn.Commit();
                return true;

            }
            catch (Exception e)
            {
                oCn.RollBack();
                throw e;
            }
        }
    }
}
