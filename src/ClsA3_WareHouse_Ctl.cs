/*
 * Writes a warehouse's extension record into A3_WareHouse_Extend. AddNew begins a transaction on
 * oCn, calls the base DeleteByNumber with oModel.HNumber, then inserts HItemID, HNumber and
 * HBarCode. It commits on success, and on any exception it rolls back and rethrows, so callers get
 * true or an exception, never false.
 */
using System;
using Pub_Class;
using DBUtility;
using Model;

namespace DAL
{
    public class ClsA3_WareHouse_Ctl : DBUtility.ClsGy_Base_Ctl
    {

        SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        public Model.ClsA3_WareHouse_Model oModel;
        public ClsA3_WareHouse_Ctl()
        {
            this.MvarItemKey = "A3_WareHouse_Extend";
            this.MvarReportTitle = "仓库设置";
            this.oModel = new Model.ClsA3_WareHouse_Model();
        }

        private static string SqlStr(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        public override bool AddNew()
        {
            try
            {
                oCn.BeginTran();
                base.DeleteByNumber(this.oModel.HNumber);
                // HItemID is written unquoted as a number; HNumber and HBarCode pass through
                // SqlStr.
                oCn.RunProc("Insert into " + this.MvarItemKey + "  (HItemID,HNumber,HBarCode)  Values(" + oModel.HItemID + ",'" + SqlStr(this.oModel.HNumber) + "','" + SqlStr(this.oModel.HBarCode) + "')", ref ClsPub.sExeReturnInfo);
                oCn.Commit();
                return true;
            }
            catch (Exception ex)
            {
                oCn.RollBack();
                throw ex;
            }
        }
    }

}
