/*
 * Writes a supplier's extension record into A3_Supplier_Extend. AddNew opens a transaction on oCn,
 * calls the base class's DeleteByNumber with the model's HNumber, then inserts HItemID, HNumber
 * and HBarCode taken from oModel. It commits on success, and on any exception it rolls back and
 * rethrows, so it either returns true or throws.
 */
using System;
using Pub_Class;

namespace DAL
{
    public class ClsA3_Supplier_Ctl : DBUtility.ClsGy_Base_Ctl
    {

        SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        public Model.ClsA3_Supplier_Model oModel;
        public ClsA3_Supplier_Ctl()
        {
            this.MvarItemKey = "A3_Supplier_Extend";
            this.MvarReportTitle = "供应商设置";
            this.oModel = new Model.ClsA3_Supplier_Model();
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
                // HItemID is numeric and goes in unquoted; the two text values pass through SqlStr
                // first.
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
