/*
 * Reads one equipment dot-check record: a header row from Sb_EquipDotCheckBillMain plus its detail
 * rows from Sb_EquipDotCheckBillSub, both keyed by HInterID. ShowBill fills the public omodel with
 * the header and rebuilds DetailColl with one object per detail row. It uses the connection and
 * bill settings of the ClsXt_BaseBill base. The constructor names the main and detail tables and
 * sets the bill type codes.
 */
using System;
using System.Data ;
using System.Windows.Forms ;
using System.Collections.Generic;

using SQLHelper ;
using Pub_Class;
using DBUtility ;
using Model ;

namespace DAL
{
    /// <summary>
    /// 设备点检记录单数据层
    /// </summary>
    public class ClsSb_EquipDotCheckBill : ClsXt_BaseBill
    {
        /// <summary>
        /// Holds the header of the last bill shown. ShowBill overwrites its fields in place instead
        /// of creating a new object, so a caller holding this reference sees the update.
        /// </summary>
        public ClsSb_EquipDotCheckBillMain omodel=new ClsSb_EquipDotCheckBillMain();
        /// <summary>
        /// Holds the detail rows of the last bill shown, one entry per row of the detail table.
        /// </summary>
        public List <ClsSb_EquipDotCheckBillSub> DetailColl=new List <ClsSb_EquipDotCheckBillSub>();
        public ClsSb_EquipDotCheckBill()
        {
            MvarItemKeySub = "Sb_EquipDotCheckBillSub";
            MvarItemKeySub2 = "";
            MvarItemKeySub3 = "";
            MvarItemKeySub4 = "";
            MvarItemKey = "Sb_EquipDotCheckBillMain";
            MvarReportTitle = "设备点检记录";
            BillType = "3903";
            HBillSubType = "3903";
        }
        ~ClsSb_EquipDotCheckBill()
        {
            DetailColl = null;
        }
        public override bool  ShowBill(long lngBillKey, ref string sReturn)
        {
            try
            {
                DataSet Ds =new DataSet ();				
                Ds = oCn.RunProcReturn("Select * from Sb_EquipDotCheckBillMain Where HInterID=" + lngBillKey.ToString(), "Sb_EquipDotCheckBillMain");
                // A missing header ends the call with false and a message before the detail query
                // runs. omodel and DetailColl then keep what the previous call left.
                if (Ds.Tables[0].Rows.Count == 0) {
                    sReturn = "单据未找到！";
                    return  false;
                }
                omodel.HInterID = ClsPub .isLong( Ds.Tables[0].Rows[0]["HInterID"]);
                // Text columns go through ToString().Trim(). A NULL value is DBNull, whose
                // ToString() returns an empty string, so such columns read as "" instead of
                // failing.
                omodel.HBillNo = Ds.Tables[0].Rows[0]["HBillNo"].ToString().Trim();
                omodel.HDate = ClsPub.isDate(Ds.Tables[0].Rows[0]["HDate"]);
                omodel.HYear = ClsPub .isLong( Ds.Tables[0].Rows[0]["HYear"]);
                omodel.HPeriod = ClsPub .isLong( Ds.Tables[0].Rows[0]["HPeriod"]);
                omodel.HCheckItemNowID = ClsPub .isLong( Ds.Tables[0].Rows[0]["HCheckItemNowID"]);
                omodel.HCheckItemNextID = ClsPub .isLong( Ds.Tables[0].Rows[0]["HCheckItemNextID"]);
                omodel.HCheckFlowID = ClsPub .isLong( Ds.Tables[0].Rows[0]["HCheckFlowID"]);
                omodel.HRemark = Ds.Tables[0].Rows[0]["HRemark"].ToString().Trim();
                omodel.HBillStatus = ClsPub .isInt( Ds.Tables[0].Rows[0]["HBillStatus"]);		
                omodel.HBillType = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HBillType"]);
                omodel.HBillSubType = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HBillSubType"]);
                omodel.HMaker = Ds.Tables[0].Rows[0]["HMaker"].ToString().Trim();
                // Audit dates such as make, update, check, close and delete are kept as trimmed
                // strings. HDate, HBeginDate and HEndDate are instead converted through
                // ClsPub.isDate.
                omodel.HMakeDate = Ds.Tables[0].Rows[0]["HMakeDate"].ToString().Trim();
                omodel.HUpDateDate = Ds.Tables[0].Rows[0]["HUpDateDate"].ToString().Trim();
                omodel.HUpDater = Ds.Tables[0].Rows[0]["HUpDater"].ToString().Trim();
                omodel.HBackDate = Ds.Tables[0].Rows[0]["HBackDate"].ToString().Trim();
                omodel.HBacker = Ds.Tables[0].Rows[0]["HBacker"].ToString().Trim();
                omodel.HCheckDate = Ds.Tables[0].Rows[0]["HCheckDate"].ToString().Trim();
                omodel.HChecker = Ds.Tables[0].Rows[0]["HChecker"].ToString().Trim();
                omodel.HCloseDate = Ds.Tables[0].Rows[0]["HCloseDate"].ToString().Trim();
                omodel.HCloseMan = Ds.Tables[0].Rows[0]["HCloseMan"].ToString().Trim();
                omodel.HDeleteDate = Ds.Tables[0].Rows[0]["HDeleteDate"].ToString().Trim();
                omodel.HDeleteMan = Ds.Tables[0].Rows[0]["HDeleteMan"].ToString().Trim();
                omodel.HEquipID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HEquipID"]);
                omodel.HBeginDate = ClsPub .isDate(Ds.Tables[0].Rows[0]["HBeginDate"]);
                omodel.HEndDate = ClsPub .isDate( Ds.Tables[0].Rows[0]["HEndDate"]);
                omodel.HPlanNo = Ds.Tables[0].Rows[0]["HPlanNo"].ToString().Trim();
                omodel.HExplanation = Ds.Tables[0].Rows[0]["HExplanation"].ToString().Trim();
                omodel.HInnerBillNo = Ds.Tables[0].Rows[0]["HInnerBillNo"].ToString().Trim();

                // Details are queried with the same key as the header. A header with no detail
                // rows leaves DetailColl empty, and ShowBill still returns true.
                Ds = oCn.RunProcReturn("Select * from Sb_EquipDotCheckBillSub Where HInterID=" + lngBillKey.ToString(), "Sb_EquipDotCheckBillSub");
                // Clearing before the loop keeps the detail rows of a previously shown bill out of
                // the list.
                DetailColl.Clear();
		        for (int i=0;i<Ds.Tables[0].Rows.Count;i++)
		        {
                    ClsSb_EquipDotCheckBillSub oModel = new ClsSb_EquipDotCheckBillSub();
		            oModel.HInterID=ClsPub.isLong(Ds.Tables[0].Rows[i]["HInterID"]);
		            oModel.HEntryID=ClsPub.isLong(Ds.Tables[0].Rows[i]["HEntryID"]);
		            oModel.HSourceInterID=ClsPub.isLong(Ds.Tables[0].Rows[i]["HSourceInterID"]);
		            oModel.HSourceEntryID=ClsPub.isLong(Ds.Tables[0].Rows[i]["HSourceEntryID"]);
		            oModel.HSourceBillType=Ds.Tables[0].Rows[i]["HSourceBillType"].ToString().Trim();
		            oModel.HSourceBillNo=Ds.Tables[0].Rows[i]["HSourceBillNo"].ToString().Trim();
		            oModel.HRelationQty=ClsPub.isDoule(Ds.Tables[0].Rows[i]["HRelationQty"]);
		            oModel.HRelationMoney=ClsPub.isDoule(Ds.Tables[0].Rows[i]["HRelationMoney"]);                   
                    oModel.HCloseMan = ClsPub.isStrNull(Ds.Tables[0].Rows[i]["HCloseMan"]);
                    oModel.HCloseType = ClsPub.isBool(Ds.Tables[0].Rows[i]["HCloseType"]);
                    oModel.HEntryCloseDate = ClsPub.isDate(Ds.Tables[0].Rows[i]["HEntryCloseDate"]);
                    oModel.HRemark = Ds.Tables[0].Rows[i]["HRemark"].ToString().Trim();                  
                    // The check item, part, requirement and manager columns belong to this bill's
                    // detail table. The lines above read columns that the maintenance bill's
                    // detail rows also carry.
                    oModel.HDotCheckItem = Ds.Tables[0].Rows[i]["HDotCheckItem"].ToString().Trim();
                    oModel.HDotCheckPart = Ds.Tables[0].Rows[i]["HDotCheckPart"].ToString().Trim();
                    oModel.HClaim = Ds.Tables[0].Rows[i]["HClaim"].ToString().Trim();
                    oModel.HManagerID = ClsPub.isLong(Ds.Tables[0].Rows[i]["HManagerID"]);
                    oModel.HManagerNumber = Ds.Tables[0].Rows[i]["HManagerNumber"].ToString().Trim();
                    DetailColl.Add(oModel);
			    }
		        sReturn = "显示单据成功！";
		        return   true;
            }
            catch(Exception Err) 
            {                
                // The message is stored in sReturn before the exception is rethrown, so a caller
                // that catches it can read either one. A column missing from the table, for
                // example, ends up here.
                sReturn = Err.Message ;
                throw Err;
            }
        }

    }
}
