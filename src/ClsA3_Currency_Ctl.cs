/*
 * Writes one currency row (HItemID, HNumber) to A3_Currency_Extend inside a transaction. The base
 * DeleteByNumber runs first for the same number, then the insert. Any exception rolls back the
 * transaction and is rethrown.
 */
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;
using DBUtility;

namespace DAL
{
    public class ClsA3_Currency_Ctl : ClsGy_Base_Ctl
    {
        private ClsCN oCn = new ClsCN();
        public Model.ClsA3_Currency_Model oModel;
        public ClsA3_Currency_Ctl()
        {
            MvarItemKey = "A3_Currency_Extend";//表名
            MvarReportTitle ="币别设置";
            oModel = new Model.ClsA3_Currency_Model();
        }
        public override bool AddNew()
        {
            try
            {
                oCn.BeginTran();
                base.DeleteByNumber(oModel.HNumber);
                // A null HNumber is written as an empty string, and single quotes are doubled, so
                // A'B is sent as 'A''B'.
                oCn.RunProc("Insert into " + MvarItemKey + "  (HItemID,HNumber)  Values(" +
                    oModel.HItemID.ToString()+ ",'"+
                    (oModel.HNumber ?? "").Replace("'", "''")+"')"
                    , ref ClsPub.sExeReturnInfo);
                oCn.Commit();
                return true;
            }
            catch (System.Exception ex)
            {
                oCn.RollBack();
                throw ex;
            }
        }

    }
}
