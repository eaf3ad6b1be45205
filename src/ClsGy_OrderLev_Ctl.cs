/*
 * Writes order-level records to the Gy_OrderLev table from the public oModel, which the caller
 * fills first. AddNew inserts a row, including the HYX value. ModifyByID updates the row with the
 * given ID and then calls h_p_Gy_UpdateNumber with the new code and HOldNumber. Each write runs in
 * one transaction on oCn and ends by setting HEndflag to 0 on the parent row. Any exception rolls
 * back and is rethrown. HavParentCode reports whether another active row already has a given code
 * and stores that row's ID in oModel.HItemID.
 */
using System;

namespace DAL
{
    /// <summary>
    /// 订单等级设置
    /// </summary>
    public class ClsGy_OrderLev_Ctl : DBUtility.ClsGy_Base_Ctl
    {
        /// <summary>
        /// 更改货品代码时针对的原代码
        /// </summary>
        public string HOldNumber;
        /// <summary>
        /// The single helper that carries each transaction from BeginTran to Commit or RollBack, so
        /// every statement of a write uses it.
        /// </summary>
        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        /// <summary>
        /// 设置类型数据模型
        /// </summary>
        public Model.ClsGy_OrderLev_Model oModel = new Model.ClsGy_OrderLev_Model();
        public ClsGy_OrderLev_Ctl()
        {
            MvarItemKey = "Gy_OrderLev";
            MvarReportTitle = "订单等级设置";
            // Replaces the initializer's instance. Callers populate this model before writing.
            oModel = new Model.ClsGy_OrderLev_Model();
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlQuote(string sValue)
        {
            // Returns the value with each ' doubled, so A'B gives A''B. Null gives an empty
            // string, so null text is stored as ''.
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        /// <summary>
        /// 新增类别信息
        /// </summary>
        /// <returns>操作成功时返回真，否则返回假</returns>
        public override bool AddNew()
        {
            try
            {
               
                // The insert and the parent update share this transaction.
                oCn.BeginTran();


                // Column order and value order must match. HYX and the ID fields are concatenated
                // without quotes, and the two flags are written as 1 or 0.
                oCn.RunProc("Insert into " + MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark,HYX)" +
                           " Values('" + SqlQuote(oModel.HNumber) + "','" + SqlQuote(oModel.HName) + "','" + SqlQuote(oModel.HHelpCode) + "','" + SqlQuote(oModel.HShortNumber) + "'," + oModel.HParentID + "," + oModel.HLevel + "," +
                           Convert.ToString(oModel.HEndFlag == true ? 1 : 0) + "," + Convert.ToString(oModel.HStopflag == true ? 1 : 0) + ",'" + SqlQuote(oModel.HRemark) + "'," + oModel.HYX + ")", ref Pub_Class.ClsPub.sExeReturnInfo);
                // Flags the parent as having children. If HParentID is 0, the update targets
                // HItemID=0.
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID, ref Pub_Class.ClsPub.sExeReturnInfo);

                // Reached only when both statements succeed.
                oCn.Commit();
                return true;
            }
            catch (Exception e)
            {
                // Reverts the transaction and rethrows, so the method never returns false.
                oCn.RollBack();
                throw (e);
            }
        }

        /// <summary>
        /// 修改指定ID的类别信息
        /// </summary>
        /// <param name="sItemID">类别内码</param>
        /// <returns>操作成功时返回真，否则返回假</returns>
        public override bool ModifyByID(long sItemID)
        {
            try
            {
                oCn.BeginTran();
                // Rewrites all the listed columns from oModel, so the model must hold the row's
                // complete values.
                oCn.RunProc("Update " + MvarItemKey + " set  HNumber='" + SqlQuote(oModel.HNumber) + "',HName='" + SqlQuote(oModel.HName) + "',HShortNumber='" + SqlQuote(oModel.HShortNumber) + "',HHelpCode='" + SqlQuote(oModel.HHelpCode) +
                          "',HLevel=" + oModel.HLevel + ",HParentID=" + oModel.HParentID + ",HYX=" + oModel.HYX +
                           ",HEndflag=" + Convert.ToString(oModel.HEndFlag == true ? 1 : 0) + ",HStopflag=" + Convert.ToString(oModel.HStopflag == true ? 1 : 0) + ",HRemark= '" + SqlQuote(oModel.HRemark) + "' " +
                           "Where HItemID=" + sItemID, ref Pub_Class.ClsPub.sExeReturnInfo);
                // The new code and HOldNumber are each sent with a trailing dot. For example, 2
                // and 1 become '2.' and '1.'. HOldNumber must be set beforehand, and null is sent
                // as '.'.
                oCn.RunProc("exec h_p_Gy_UpdateNumber '" + MvarItemKey + "','" + SqlQuote(oModel.HNumber) + ".','" + SqlQuote(this.HOldNumber) + ".'", ref Pub_Class.ClsPub.sExeReturnInfo);
                // Marks the current parent as non-leaf. A previous parent keeps its flag.
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID, ref Pub_Class.ClsPub.sExeReturnInfo);
                oCn.Commit();
                return true;
            }
            catch (Exception e)
            {
                // The update, the procedure call and the flag change are all undone before the
                // exception is rethrown.
                oCn.RollBack();

                throw (e);
            }
        }

        /// <summary>
        /// 检查编码是否存在,若存在则获取内码到属性oModel中
        /// </summary>
        /// <param name="sCode">编码</param>
        /// <returns>操作成功时返回真，否则返回假</returns>
        public override bool HavParentCode(string sCode, long sItemID)
        {
            try
            {
                // Counts only active rows with this code, and excludes the row sItemID so that an
                // edited record does not collide with itself.
                System.Data.DataSet ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HNumber='" + SqlQuote(sCode) + "' and HItemID<>" + sItemID, MvarItemKey, ref Pub_Class.ClsPub.sExeReturnInfo);
                if (ds.Tables[0].Rows.Count == 0)
                    return false;
                // Only HItemID in the shared model is overwritten, with the matching row's ID.
                oModel.HItemID = Convert.ToInt64(ds.Tables[0].Rows[0]["HItemID"]);
                return true;
            }
            catch (Exception e)
            {
                throw (e);
            }
        }
    }
}
