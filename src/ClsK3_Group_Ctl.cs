/*
 * Saves a group's extension record into K3_Group_Extend, keyed by an HItemID that the caller
 * supplies in oModel. In one transaction, AddNew removes the existing row for that ID with the
 * inherited DeleteByID, then inserts the number and bar code. Repeated saves therefore replace the
 * row rather than add another.
 */
using System;
using System.Windows.Forms;
using Pub_Class;
namespace DAL
{
    public class ClsK3_Group_Ctl : DBUtility.ClsGy_Base_Ctl
    {
        #region 私有变量
        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        public Model.ClsK3_Group_Model oModel;
        #endregion

        #region 类的事件
        public ClsK3_Group_Ctl()
        {
            MvarItemKey = "K3_Group_Extend";
            MvarReportTitle = "班组设置";
            this.oModel = new Model.ClsK3_Group_Model();

        }
        #endregion

        private static string SqlStr(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        #region 实现抽象类成员
        public override bool AddNew()
        {
            try
            {
                oCn.BeginTran();
                this.DeleteByID(this.oModel.HItemID);
                // HItemID is written explicitly from oModel rather than left to the table, so it
                // must be set before AddNew is called.
                oCn.RunProc("Insert into " + this.MvarItemKey + "  (HItemID,HNumber,HBarCode)  Values(" +
                            oModel.HItemID.ToString() + ",'" + SqlStr(oModel.HNumber) + "','" + SqlStr(this.oModel.HBarCode) + "')", ref ClsPub.sExeReturnInfo);
                oCn.Commit();
                return true;
            }
            catch (Exception err)
            {
                oCn.RollBack();
                throw (err);
            }
        }

        #endregion
    }
}
