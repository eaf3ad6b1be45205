/*
 * Saves the extension row of a material held in oModel. AddNew opens a transaction, removes any
 * row with the same HItemID through the base class, then inserts the six model fields, passing
 * each text field through SqlText. A failure rolls the transaction back and rethrows.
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
    public class ClsK3_Material_Ctl : ClsGy_Base_Ctl
    {
        private ClsCN oCn = new ClsCN();
        public ClsK3_Material_Model oModel;

        public ClsK3_Material_Ctl()
        {
            MvarItemKey = "K3_Material_Extend";
            MvarReportTitle = "物料设置";
            oModel = new ClsK3_Material_Model();
        }
 

        public override bool AddNew()
        {
            try
            {
                oCn.BeginTran();

                base.DeleteByID(oModel.HItemID);

                oCn.RunProc("Insert into " + MvarItemKey + "  (HItemID,HNumber,HhgNumber,HPhaseFlag,HBarCode,HProcID)  Values("+
                              oModel.HItemID.ToString() + ",'"+
                              SqlText(oModel.HNumber) + "','"+
                              SqlText(oModel.HhgNumber) + "',"+
                              Convert.ToString(oModel.HPhaseFlag?1:0) + ",'"+
                              SqlText(oModel.HBarCode) + "',"+
                              oModel.HProcID.ToString() +")", ref ClsPub.sExeReturnInfo);
               
                oCn.Commit();
                return true;
            }
            catch (Exception ex)
            {
                oCn.RollBack();
                throw ex;
            }
        }

        /// <summary>
        /// Doubles single quotes and turns null into an empty string; for example, A'1 becomes
        /// A''1, so the text stays inside the quotes of the statement.
        /// </summary>
        private static string SqlText(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }
      
    }
}
