/*
 * Saves the extension record of one mould from oModel into K3_Mould_Extend. Callers fill oModel
 * first; AddNew then removes any row with the same HItemID and inserts the new one, so it both
 * adds and replaces.
 */
using System;
using System.Windows.Forms ;
using SQLHelper ;
using Pub_Class ;
using Model ;
using DBUtility;

namespace DAL
{
    public class ClsK3_Mould_Ctl:ClsGy_Base_Ctl
    {
        public ClsK3_Mould_Model oModel;
        private ClsCN oCn=new ClsCN ();
        public ClsK3_Mould_Ctl()
        {
            MvarItemKey="K3_Mould_Extend";
            MvarReportTitle ="模具设置";
            oModel = new ClsK3_Mould_Model();
        }
        public override bool AddNew()
        { 
	        try 
	        {
                oCn.BeginTran();
                DeleteByID(oModel.HItemID);
                // Null strings become empty and quotes are doubled. The delete and the insert
                // share one transaction, so a failed insert brings back the old row.
                oCn.RunProc("Insert into " + MvarItemKey + "  (HItemID,HNumber,HBarCode,HPhaseFlag,HhgNumber,HProcID)  Values(" + oModel.HItemID.ToString() + ",'" + (oModel.HNumber ?? "").Replace("'", "''") + "','" + (oModel.HBarCode ?? "").Replace("'", "''") + "'," + Convert.ToInt16(oModel.HPhaseFlag) + ",'" + (oModel.HhgNumber ?? "").Replace("'", "''")  + "',"+oModel .HProcID .ToString ()+")",ref ClsPub.sExeReturnInfo);
                oCn.Commit();
                return true;                
	        }
	        catch(Exception Err) 
	        {                
		        oCn.RollBack();
		        throw Err;
	        }
     }
   

    }
}
