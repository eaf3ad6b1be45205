/*
 * Saves the extension row of a unit of measure held in oModel. AddNew opens a transaction, removes
 * any row with the same HNumber through the base class, then inserts HItemID and HNumber, so
 * saving again replaces the row instead of adding a second one.
 */
using System;
using Pub_Class;
using SQLHelper;
using System.Data.OleDb;
using DBUtility;
using Pub_Control;
using Model;

namespace DAL
{
    public class ClsA3_Unit_Ctl : ClsGy_Base_Ctl
    {
        private ClsCN oCn = new ClsCN();
        public ClsA3_Unit_Model oModel;

        public ClsA3_Unit_Ctl()
        {
            MvarItemKey = "A3_Unit_Extend";
            MvarReportTitle = "计量单位设置";
            oModel = new  ClsA3_Unit_Model();
        }
 
        public override bool AddNew()
        {
            try
            {
                oCn.BeginTran();

                base.DeleteByNumber(oModel.HNumber);

                // Single quotes are doubled, so A'B is sent as 'A''B', and a null HNumber is
                // stored as an empty string.
                oCn.RunProc("Insert into " + MvarItemKey + "  (HItemID,HNumber)  Values(" +
                              oModel.HItemID.ToString() + ",'" +
                              (oModel.HNumber == null ? "" : oModel.HNumber.Replace("'", "''")) +  "')", ref ClsPub.sExeReturnInfo);

                oCn.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // A failed step undoes the insert and passes the exception on to the caller.
                oCn.RollBack();
                throw ex;
            }
        }

      
    }
}
