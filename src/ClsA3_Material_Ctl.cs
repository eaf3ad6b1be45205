/*
 * Stores a material's extension row: AddNew opens a transaction on oCn, calls the base
 * DeleteByNumber with the model's HNumber, inserts HItemID, HNumber and HBarCode from oModel, then
 * commits, rolling back and rethrowing on any exception.
 */
using System;
using System.Data.SqlClient;
using SQLHelper;
using DBUtility;
using Model;

namespace DAL
{
    public class ClsA3_Material_Ctl : ClsGy_Base_Ctl
    {
        ClsCN oCn = new SQLHelper.ClsCN();
        public ClsA3_Material_Model  oModel;
        public ClsA3_Material_Ctl()
        {
            MvarItemKey = "A3_Material_Extend";
            MvarReportTitle = "物料设置";
            oModel = new ClsA3_Material_Model();
        }

        /// <summary>
        /// Doubles each single quote so text fits inside the SQL literal, e.g. ab'c becomes ab''c;
        /// null becomes an empty string.
        /// </summary>
        private static string SqlStr(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        public override bool AddNew()
        {
            try
            {
                oCn.BeginTran();
                this.DeleteByNumber(oModel.HNumber);
                oCn.RunProc("Insert into " + MvarItemKey + "  (HItemID,HNumber,HBarCode)  Values(" + oModel.HItemID.ToString() + ",'" + SqlStr(oModel.HNumber) + "','" + SqlStr(oModel.HBarCode) + "')",ref Pub_Class.ClsPub.sExeReturnInfo );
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
