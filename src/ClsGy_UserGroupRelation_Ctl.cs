/*
 * Keeps the Gy_UserGroupRelation rows that pair a group ID with a user ID, and reads prices from
 * the same table. Callers fill DetailColl and then call AddNew or ModifyByID, which insert one row
 * per entry inside a transaction on oCn. ShowBill refills that same list from the database.
 * CheckBill and AbandonCheck set or clear the check marks on the rows keyed by HItemID.
 * LoadProcPrice reads HPrice only from rows that are checked, not stopped and not past their end
 * date.
 */
using System;
using System.Data ;
using System.Windows.Forms ;
using System.Collections.Generic;

using SQLHelper ;
using Pub_Class ;

using Model ;
using DBUtility;

namespace DAL
{
    public class ClsGy_UserGroupRelation_Ctl:ClsGy_Base_Ctl
    {
        private ClsCN oCn=new ClsCN ();
        /// <summary>
        /// ShowBill and the write methods share this list, so a ShowBill call replaces any rows a
        /// caller had queued for saving.
        /// </summary>
        public List<ClsGy_UserGroupRelation_Model> DetailColl=new List<ClsGy_UserGroupRelation_Model>   ();
        public string HOldNumber;
        public ClsGy_UserGroupRelation_Ctl()
        {
            MvarItemKey = "Gy_UserGroupRelation";
            MvarReportTitle = "用户班组权限表";
        }
        public  bool AbandonCheck(long lngBillKey, ref string sReturn)
        {
            try
            {
                // This runs outside any transaction and leaves HStopflag unchanged. A failure
                // returns false with the exception message instead of throwing.
                oCn.RunProc(" Update Gy_UserGroupRelation set HChecker='',HCheckDate=null Where HItemID=" +lngBillKey .ToString ());		
                sReturn = "";
                return true;
            }
            catch (Exception Err ) 
            {
                sReturn = Err.Message ;
                return false;
            }

        }
        public  bool CheckBill(long lngBillKey, ref string sReturn)
        {
            try
            {
                // A null user name becomes an empty string and single quotes are doubled. The
                // stored procedure on the next line runs only after this update succeeds.
                oCn.RunProc(" Update Gy_UserGroupRelation set HStopflag=0,HChecker='"+(Pub_Class.ClsPub.CurUserName ?? "").Replace("'", "''") +"',HCheckDate='"+Pub_Class.ClsPub.GetServerDate(-1)+"' Where HItemID=" +lngBillKey .ToString ());		
                oCn.RunProc(" exec h_p_Gy_UserGroupRelationStopflag   " +lngBillKey .ToString ());
                sReturn = ""; 					
                return true;
            }
            catch (Exception Err ) 
            {
                sReturn = Err.Message ;
                return false;
            }
        }
        /// <summary>
        /// 新增入明细库
        /// </summary>
        public override  bool AddNew()
        {
            try
            {
                // If any insert fails, the catch rolls back the rows already inserted and
                // rethrows, so a partial set is never committed. An empty DetailColl commits
                // nothing and still returns true.
                oCn.BeginTran();              
                foreach (ClsGy_UserGroupRelation_Model oModel in  DetailColl)
                {
                    oCn.RunProc( "Insert into Gy_UserGroupRelation  (HGroupID,HUserID) values("+oModel .HGroupID.ToString ()+",'"+oModel .HUserID .ToString ().Replace("'", "''")+"') "); 
                }
                oCn.Commit();
                return true;
            }
            catch (Exception Err) 
            {
                oCn.RollBack(); throw Err;
            }
        }

        /// <summary>
        /// 根据ID修改用户班组
        /// </summary>
        public override  bool ModifyByID(long sItemID)
        {
            try
            {
                // The method returns before BeginTran when the list is empty, so an empty list
                // never deletes the existing rows. Otherwise DeleteByID removes them and the list
                // is inserted in their place.
                if (DetailColl.Count == 0) return false ;
                oCn.BeginTran();
               
                 DeleteByID(sItemID);                
                foreach (ClsGy_UserGroupRelation_Model oModel in  DetailColl)
                {
                     oCn.RunProc( "Insert into Gy_UserGroupRelation  (HGroupID,HUserID) values("+oModel .HGroupID.ToString ()+",'"+oModel .HUserID .ToString ().Replace("'", "''")+"') "); 
                }
		        oCn.Commit();		
                return true;
            }
            catch (Exception Err) 
            {
                oCn.RollBack(); throw Err;
            }
        }

        public bool  ShowBill(long lngBillKey, ref string sReturn)
        {
            try
            {
                DataSet Ds=new DataSet ();
                Ds = oCn.RunProcReturn("Select * from Gy_UserGroupRelation Where HitemID=" + lngBillKey.ToString(), "Gy_UserGroupRelation");
                // The list is cleared first so rows from an earlier call do not linger. A key with
                // no rows leaves the list empty, and the method still returns true.
                DetailColl.Clear(); 
                for (int i=0;i<Ds.Tables[0].Rows.Count;i++)
                {
                    ClsGy_UserGroupRelation_Model oModel = new ClsGy_UserGroupRelation_Model();
                    oModel.HGroupID=ClsPub.isLong(Ds.Tables[0].Rows[i]["HGroupID"]);
                    oModel.HUserID = ClsPub.isStrNull(Ds.Tables[0].Rows[i]["HUserID"]);
                    DetailColl.Add(oModel );  
                }
                sReturn = "显示单据成功！";
                return   true;
            }
            catch(Exception Err) 
            {               
                sReturn = Err.Message ;
                return  false;
            }
        
        }

        public bool BatchModifyBill(long lngBillKey,double sPrice ,ref string sReturn)
        {
            try
            {
                oCn.BeginTran();
                // Unlike AddNew and ModifyByID, a failure here is rolled back and reported as
                // false with the message in sReturn; it is not thrown.
                oCn.RunProc(" Update Gy_UserGroupRelation set HPrice=" + sPrice.ToString() + "  Where HItemID=" + lngBillKey.ToString());
                sReturn = "修改单据成功！";
                oCn.Commit();
                return true;
            }
            catch (Exception Err)
            {
                sReturn = Err.Message;
                oCn.RollBack();
                return false;
            }
        }

        public double LoadProcPrice(long sMaterID, long sProcID)
        {
            double sPrice=0;
            try
            {
                DataSet Ds = new DataSet();
                // Style 120 formats the date as yyyy-mm-dd hh:mi:ss, and varchar(10) keeps only
                // the date part, so a row whose HEndDate is today still counts. HChecker<>''
                // limits the result to checked rows.
                Ds = oCn.RunProcReturn("Select * from Gy_UserGroupRelation Where HStopflag=0 and HEndDate>=convert(varchar(10),Getdate(),120)  and HChecker<>''  and HMaterID=" + sMaterID.ToString() + " and HProcID=" + sProcID.ToString(), "Gy_UserGroupRelation");
                if (Ds == null) return 0;
                for (int i = 0; i < Ds.Tables[0].Rows.Count; i++)
                {
                    // Each row overwrites sPrice, so the last returned row wins: rows with HPrice
                    // 5 and then 7 give 7. No rows, a null DataSet or any exception all give 0.
                    sPrice = ClsPub.isDoule(Ds.Tables[0].Rows[i]["HPrice"]);
                }
                return sPrice;
            }
            catch (Exception) {
                return 0;
            }

        }
    }
}
