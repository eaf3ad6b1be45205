/*
 * Writes customer extension rows into K3_Customer_Extend. AddNew calls the base DeleteByID with
 * the model's HItemID, then inserts the id, number and bar code. Its transaction on oCn is rolled
 * back and the exception rethrown on failure.
 */
using System;
using Pub_Class;
using SQLHelper;
using DBUtility;
using Model;

namespace DAL
{
    /// <summary>
    /// 客户类
    /// </summary>
    public class ClsK3_Customer_Ctl : ClsGy_Base_Ctl
    {
        #region 字段属性
        public ClsK3_Customer_Model oModel;
        ClsCN oCn = new ClsCN();
        #endregion

        #region 构造函数
        public ClsK3_Customer_Ctl()
            : base()
        {
            MvarItemKey = "K3_Customer_Extend";
            MvarReportTitle = "客户设置";
            oModel = new ClsK3_Customer_Model();
        }
        #endregion

        #region 函数定义
        private static string SqlStr(string sValue)
        {
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        /// <summary>
        /// 增加一条记录
        /// </summary>
        /// <returns></returns>
        public override bool AddNew()
        {
            try
            {
                oCn.BeginTran();

                // Called before the insert with the same HItemID, so the caller must set
                // oModel.HItemID first.
                base.DeleteByID(oModel.HItemID);
      
                // HItemID comes from the model rather than the database, and only the number and
                // bar code are quote-escaped text.
                string Sql = "Insert into " + MvarItemKey + "  (HItemID,HNumber,HBarCode) " + 
                             " Values(" + oModel.HItemID.ToString() + ",'" + SqlStr(oModel.HNumber) + "','" + SqlStr(oModel.HBarCode) + "')";

                oCn.RunProc(Sql, ref ClsPub.sExeReturnInfo);

                oCn.Commit();
                return true;
            }
            catch (Exception oerr)
            {
                oCn.RollBack();
                throw oerr;
            }
        }

  
        #endregion

    }
}
