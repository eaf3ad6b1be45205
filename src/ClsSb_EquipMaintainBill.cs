/*
 * Reads one equipment maintenance record. ShowBill loads the header row from
 * Sb_EquipMaintainBillMain into omodel and the matching rows from Sb_EquipMaintainBillSub into
 * DetailColl, both selected by HInterID. The connection oCn and the bill settings come from the
 * ClsXt_BaseBill base. The constructor sets the main and detail table names and the bill type
 * codes. Callers read the result from the two public fields after ShowBill returns true.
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
    /// 设备保养记录单数据层
    /// </summary>
    public class ClsSb_EquipMaintainBill : ClsXt_BaseBill
    {
        /// <summary>
        /// Holds the header of the most recent ShowBill call. Its fields are overwritten on the
        /// same object, not replaced by a new one.
        /// </summary>
        public ClsSb_EquipMaintainBillMain omodel=new ClsSb_EquipMaintainBillMain();
        /// <summary>
        /// Holds one object per detail row of the most recent ShowBill call, in the order the query
        /// returned them.
        /// </summary>
        public List <ClsSb_EquipMaintainBillSub> DetailColl=new List <ClsSb_EquipMaintainBillSub>();
        public ClsSb_EquipMaintainBill()
        {
            MvarItemKeySub = "Sb_EquipMaintainBillSub";
            MvarItemKeySub2 = "";
            MvarItemKeySub3 = "";
            MvarItemKeySub4 = "";
            MvarItemKey = "Sb_EquipMaintainBillMain";
            MvarReportTitle = "设备保养记录";
            BillType = "3901";
            HBillSubType = "3901";
        }
        ~ClsSb_EquipMaintainBill()
        {
            DetailColl = null;
        }
        public override bool  ShowBill(long lngBillKey, ref string sReturn)
        {
            try
            {
                DataSet Ds =new DataSet ();				
                Ds = oCn.RunProcReturn("Select * from Sb_EquipMaintainBillMain Where HInterID=" + lngBillKey.ToString(), "Sb_EquipMaintainBillMain");
                // With no header row the method returns false with a message and skips the detail
                // query, so omodel and DetailColl keep the previous bill's data.
                if (Ds.Tables[0].Rows.Count == 0) {
                    sReturn = "单据未找到！";
                    return  false;
                }
                omodel.HInterID = ClsPub .isLong( Ds.Tables[0].Rows[0]["HInterID"]);
                // A NULL column value is DBNull, whose ToString() is empty, so text fields come
                // back as "" after Trim instead of raising an error. A column absent from the
                // table does throw.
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
                // The audit dates (make, update, back, check, close and delete) stay as text
                // copied from their columns. The business dates HDate, HBeginDate and HEndDate are
                // converted with ClsPub.isDate.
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

                // Ds is reused for the detail query, which uses the same key. A bill without
                // detail rows still returns true with an empty DetailColl.
                Ds = oCn.RunProcReturn("Select * from Sb_EquipMaintainBillSub Where HInterID=" + lngBillKey.ToString(), "Sb_EquipMaintainBillSub");
                // The list is emptied first so rows of the bill shown before do not remain.
                DetailColl.Clear();
		        for (int i=0;i<Ds.Tables[0].Rows.Count;i++)
		        {
                    ClsSb_EquipMaintainBillSub oModel = new ClsSb_EquipMaintainBillSub();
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
                    // From here the columns are the maintenance-specific ones: the material, the
                    // quantity and required quantity, the unit and the manager. Each of the
                    // material, unit and manager is read as an ID plus a text number.
                    oModel.HMaterID = ClsPub .isLong( Ds.Tables[0].Rows[i]["HMaterID"]);
                    oModel.HMaterNumber = Ds.Tables[0].Rows[i]["HMaterNumber"].ToString().Trim();	
                    oModel.HQty =ClsPub .isDoule( Ds.Tables[0].Rows[i]["HQty"]);
                    oModel.HQtyMust = ClsPub.isDoule(Ds.Tables[0].Rows[i]["HQtyMust"]);
                    oModel.HUnitID = ClsPub.isLong(Ds.Tables[0].Rows[i]["HUnitID"]);
                    oModel.HUnitNumber = Ds.Tables[0].Rows[i]["HUnitNumber"].ToString().Trim();
                    oModel.HManagerID = ClsPub.isLong(Ds.Tables[0].Rows[i]["HManagerID"]);
                    oModel.HManagerNumber = Ds.Tables[0].Rows[i]["HManagerNumber"].ToString().Trim();
                    DetailColl.Add(oModel);
			    }
		        sReturn = "显示单据成功！";
		        return   true;
            }
            catch(Exception Err) 
            {                
                // The exception message is copied to sReturn and the exception is rethrown, so
                // failures reach the caller as an exception, not as a false return.
                sReturn = Err.Message ;
                throw Err;
            }
        }

    }
}
