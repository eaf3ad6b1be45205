/*
 * Stores a process extension row: AddNew starts a transaction on oCn, calls the base DeleteByID
 * with oModel.HItemID, inserts HItemID, HNumber and HBarCode, and commits, rolling back and
 * rethrowing if any step throws.
 */
using System;
using System.Data.SqlClient;
using SQLHelper;
using DBUtility;
using Model;

namespace DAL
{
    public class ClsK3_Process_Ctl : ClsGy_Base_Ctl
    {
        ClsCN oCn = new SQLHelper.ClsCN();
        public ClsK3_Process_Model oModel;
        public ClsK3_Process_Ctl()
        {
            MvarItemKey = "K3_Process_Extend";
            MvarReportTitle = "工序设置";
            oModel = new ClsK3_Process_Model();
        }

        /// <summary>
        /// Null becomes empty; each single quote is doubled, so x'y is written as x''y.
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
                // The delete is keyed by item ID here, while the material control keys its delete
                // by number.
                this.DeleteByID(oModel.HItemID);
                oCn.RunProc("Insert into " + MvarItemKey + "  (HItemID,HNumber,HBarCode)  Values(" + oModel.HItemID.ToString() + ",'" + SqlStr(oModel.HNumber) + "','" + SqlStr(oModel.HBarCode) + "')", ref Pub_Class.ClsPub.sExeReturnInfo);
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
