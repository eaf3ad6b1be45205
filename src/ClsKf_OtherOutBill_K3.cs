/*
 * Saves, loads, checks and deletes one stock bill, whose header is a row in ICStockBill and whose
 * lines are rows in ICStockBillEntry, all through the oCnK3 connection. The header in omodel and
 * the lines in DetailColl are the state the methods share: callers fill both before AddBill or
 * ModifyBill, and ShowBill refills both from the database. AddBill and ModifyBill write the header
 * first, then one entry row per line, then run p_UpdateBillRelateData and set a new FUUID, all
 * inside one transaction that is rolled back on any exception. IsExistBillNo looks for a bill
 * number already used by this bill type, and DeleteBill removes a bill's lines and header
 * together.
 */
using System;
using System.Collections.Generic;
using Model;
using DBUtility;
using System.Data;
using SQLHelper;
using Pub_Class;



namespace DAL
{
      /// <summary>
      /// Bill class for bill type 29, which uses the ICStockBill and ICStockBillEntry tables.
      /// </summary>
      public class ClsKf_OtherOutBill_K3: ClsXt_BaseBill
    {
        /// <summary>
        /// Header of the bill in work; AddBill and ModifyBill read it and set its HInterID, and
        /// ShowBill overwrites its fields.
        /// </summary>
        public ClsKf_OtherOutBillMain_K3   omodel = new ClsKf_OtherOutBillMain_K3();
        /// <summary>
        /// Lines of the bill in work, one ICStockBillEntry row per item; ShowBill clears and
        /// refills this list.
        /// </summary>
        public List<ClsKf_OtherOutBillSub_K3> DetailColl = new List<ClsKf_OtherOutBillSub_K3>();

        /// <summary>
        /// Each instance has its own connection, so BeginTran, Commit and RollBack only cover the
        /// statements this instance runs on it.
        /// </summary>
        public SQLHelper.ClsCNK3 oCnK3 = new SQLHelper.ClsCNK3();

        /// <summary>
        /// Sets the base-class keys: ICStockBill as main table, ICStockBillEntry as line table, no
        /// further line tables, and BillType "29", which is later passed to p_UpdateBillRelateData
        /// and used as FTranType in IsExistBillNo.
        /// </summary>
        public ClsKf_OtherOutBill_K3()
        {
            MvarItemKeySub = "ICStockBillEntry";
            MvarItemKeySub2 = "";
            MvarItemKeySub3 = "";
            MvarItemKeySub4 = "";
            MvarItemKey = "ICStockBill";
            MvarReportTitle = "其他出库单";
            BillType = "29";
        }

        ~ClsKf_OtherOutBill_K3()
        {
            DetailColl = null;
        }

        /// <summary>
        /// Makes a text value fit inside a single-quoted SQL literal by doubling each quote, so
        /// O'Brien becomes O''Brien; null becomes an empty string.
        /// </summary>
        private static string SqlText(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        /// <summary>
        /// Replaces a stored bill by deleting its header and lines and writing them again under the
        /// same FInterID, so the key of the bill stays lbngBillKey while every column is rewritten
        /// from omodel and DetailColl.
        /// </summary>
        public override bool ModifyBill(long lngBillKey, ref string sReturn)
        {
            
            try
            {
                // FBillerID takes the K3 user id of the maker, 0 when no K3 user has that name.
                long lngBillerID = ClsPub.isLong(oCnK3.RunProcReturn("select isnull(max(fuserid),0) from t_User where fname=@HMaker", "t_User", ref ClsPub.sExeReturnInfo, oCnK3.CreatePara("@HMaker", omodel.HMaker ?? "")).Tables[0].Rows[0][0]);
                // The user lookup above runs before the transaction; from here on, every statement
                // commits or rolls back together.
                oCnK3.BeginTran();
                // Both deletes sit in the transaction, so if any insert below throws, RollBack
                // brings back the old header and lines.
                oCnK3.RunProc("Delete From ICStockBill  where FInterID=" + lngBillKey.ToString ());
                 oCnK3.RunProc("Delete From ICStockBillEntry  where FInterID=" + lngBillKey.ToString ());
               
                // The inserts and the later update read omodel.HInterID, so the key is set on the
                // model before they run.
                omodel.HInterID = lngBillKey;    

                   // Fixed header values: FBrNo '0', FTranType 29, FStatus 0, FUpStockWhenSave 1,
                   // FROB 1; FCheckDate and the multi-check dates are written as Null. The date
                   // goes in as ToShortDateString text of HDate.
                   oCnK3.RunProc("INSERT INTO ICStockBill(FInterID,FBillNo,FBrNo,FTranType,FCancellation,FStatus,FUpStockWhenSave,FROB,FHookStatus," +
                            "Fdate,FSupplyID,FCheckDate,FFManagerID,FSManagerID,FBillerID,FDeptID,FBillTypeID,FMultiCheckDate1,FMultiCheckDate2,FMultiCheckDate3,FMultiCheckDate4," +
                            "FMultiCheckDate5,FVchInterID,FMultiCheckDate6,FPOOrdBillNo,FRelateBrID,FSelTranType,FBrID,FManagerID,FEmpID,FExplanation,FNote)" +
                            " VALUES (" + omodel.HInterID.ToString() + ",'" + SqlText(omodel.HBillNo) + "','0',29,0,0,1,1,0,'" + omodel.HDate.ToShortDateString() + "'," +
                            omodel.HSupplyID + ",Null," + omodel.HFManagerID + "," + omodel.HManagerID + "," + lngBillerID.ToString() + "," + omodel.HDeptID.ToString() +
                            ",0,Null,Null,Null,Null,Null,0,Null,'',0,0,0," + omodel.HManagerID + "," + omodel.HEmpID + 
                            ",'" + SqlText(omodel.HExplanation) + "','" + SqlText(omodel.HRemark) + "') ");



                // Each line keeps the HEntryID it carries, so entry numbers come from the caller;
                // an empty DetailColl saves a header with no lines.
                foreach (ClsKf_OtherOutBillSub_K3 item in DetailColl)
                {
                    
                    	// Plan amount, second-unit fields and all source and order fields are
                    	// written as 0 or empty, so any source link the caller set on a line is
                    	// not stored.
                    	oCnK3.RunProc("INSERT INTO ICStockBillEntry (FInterID,FEntryID,FBrNo,FMapNumber,FMapName,FItemID,FAuxPropID,FBatchNo,FQtyMust,FQty," +
	                        "FUnitID,FAuxQtyMust,Fauxqty,FSecCoefficient,FSecQty,FAuxPlanPrice,FPlanAmount,Fauxprice,Famount,Fnote,FKFDate,FKFPeriod,FPeriodDate,FDCStockID,FDCSPID," +
	                        "FSNListID,FSourceBillNo,FSourceTranType,FSourceInterId,FSourceEntryID,FOrderBillNo,FOrderInterID,FOrderEntryID)" +
        	                "VALUES (" + omodel.HInterID.ToString() + "," + item.HEntryID.ToString() + ",'0','','',"+ item.HMaterID + "," + item.HPropertyID + ",'" + SqlText(item.HBatchNo) + "'," +
                               item.HQtyMust + "," + item.HQty + "," + item.HUnitID + "," + item.HAuxQtyMust + "," + item.HAuxqty + ",0,0," + item.HAuxPlanPrice + ",0," + item.HAuxprice + "," +
                               item.HAmount + ",'" + SqlText(item.HRemark) + "',Null,0,Null," + item.HDCStockID + "," + item.HDCSPID + ",0,'',0,0,0,'',0,0)");



                }
              

                // Runs only after header and every line are written, with the bill type, key and
                // both table names, and inside the same transaction.
                oCnK3.RunProc("EXEC p_UpdateBillRelateData " + BillType + "," + omodel.HInterID.ToString() + ",'ICStockBill','ICStockBillEntry'");

                // Each save gives the header a new FUUID, so a modified bill does not keep its
                // earlier value.
                oCnK3.RunProc("UPDATE ICStockBill SET FUUID=NEWID() WHERE FInterID=" + omodel.HInterID.ToString ());

                
                sReturn = "修改单据成功！";
                oCnK3.Commit();
                return true;

            }
            catch (Exception e)
            {
                // The exception text is handed back in sReturn and the method returns false
                // instead of rethrowing.
                sReturn = e.Message;               
                oCnK3.RollBack();
                return false;
            }
        }

         /// <summary>
         /// Creates a new bill from omodel and DetailColl, taking its FInterID from GetICMaxNumOld
         /// and writing it back to omodel.HInterID.
         /// </summary>
         public override  bool AddBill (ref string sReturn)
        {

            
            try
            {
                // FBillerID takes the K3 user id of the maker, 0 when no K3 user has that name.
                long lngBillerID = ClsPub.isLong(oCnK3.RunProcReturn("select isnull(max(fuserid),0) from t_User where fname=@HMaker", "t_User", ref ClsPub.sExeReturnInfo, oCnK3.CreatePara("@HMaker", omodel.HMaker ?? "")).Tables[0].Rows[0][0]);
                // The key is fetched before BeginTran, so this call is not part of the transaction
                // below; ltrim returns the output value as text, which isLong turns into a number.
                DataSet oDs = oCnK3.RunProcReturn("declare @InterID int set @InterID=0 exec GetICMaxNumOld  'ICStockBill',@InterID output select ltrim(@InterID)", "GetICMaxNumOld");
                omodel.HInterID = ClsPub.isLong(oDs.Tables[0].Rows[0][0]);

                oCnK3.BeginTran();

                // Same header insert as ModifyBill, with the same fixed values.
                oCnK3.RunProc("INSERT INTO ICStockBill(FInterID,FBillNo,FBrNo,FTranType,FCancellation,FStatus,FUpStockWhenSave,FROB,FHookStatus," +
                            "Fdate,FSupplyID,FCheckDate,FFManagerID,FSManagerID,FBillerID,FDeptID,FBillTypeID,FMultiCheckDate1,FMultiCheckDate2,FMultiCheckDate3,FMultiCheckDate4," +
                            "FMultiCheckDate5,FVchInterID,FMultiCheckDate6,FPOOrdBillNo,FRelateBrID,FSelTranType,FBrID,FManagerID,FEmpID,FExplanation,FNote)" +
                            " VALUES (" + omodel.HInterID.ToString() + ",'" + SqlText(omodel.HBillNo) + "','0',29,0,0,1,1,0,'" + omodel.HDate.ToShortDateString() + "'," +
                            omodel.HSupplyID + ",Null," + omodel.HFManagerID + "," + omodel.HManagerID + "," + lngBillerID.ToString() + "," + omodel.HDeptID.ToString() +
                            ",0,Null,Null,Null,Null,Null,0,Null,'',0,0,0," + omodel.HManagerID + "," + omodel.HEmpID +
                            ",'" + SqlText(omodel.HExplanation) + "','" + SqlText(omodel.HRemark) + "') ");


                // Same line insert as ModifyBill; each line uses the new header key and its own
                // HEntryID.
                foreach (ClsKf_OtherOutBillSub_K3 item in DetailColl)
                {
                   
                    oCnK3.RunProc("INSERT INTO ICStockBillEntry (FInterID,FEntryID,FBrNo,FMapNumber,FMapName,FItemID,FAuxPropID,FBatchNo,FQtyMust,FQty," +
                      "FUnitID,FAuxQtyMust,Fauxqty,FSecCoefficient,FSecQty,FAuxPlanPrice,FPlanAmount,Fauxprice,Famount,Fnote,FKFDate,FKFPeriod,FPeriodDate,FDCStockID,FDCSPID," +
                      "FSNListID,FSourceBillNo,FSourceTranType,FSourceInterId,FSourceEntryID,FOrderBillNo,FOrderInterID,FOrderEntryID)" +
                        "VALUES (" + omodel.HInterID.ToString() + "," + item.HEntryID.ToString() + ",'0','','',"+ item.HMaterID + "," + item.HPropertyID + ",'" + SqlText(item.HBatchNo) + "'," +
                       item.HQtyMust + "," + item.HQty + "," + item.HUnitID + "," + item.HAuxQtyMust + "," + item.HAuxqty + ",0,0," + item.HAuxPlanPrice + ",0," + item.HAuxprice + "," +
                       item.HAmount + ",'" + SqlText(item.HRemark) + "',Null,0,Null," + item.HDCStockID + "," + item.HDCSPID + ",0,'',0,0,0,'',0,0)");
     

                }

                // Same follow-up as ModifyBill: related data is updated, then a new FUUID is set,
                // both before Commit.
                oCnK3.RunProc("EXEC p_UpdateBillRelateData " + BillType + "," + omodel.HInterID.ToString() + ",'ICStockBill','ICStockBillEntry'");

                oCnK3.RunProc("UPDATE ICStockBill SET FUUID=NEWID() WHERE FInterID=" + omodel.HInterID.ToString());

                sReturn = "新增单据成功！";
                oCnK3.Commit();
                return true;

            }
            catch (Exception e)
            {
                sReturn = e.Message;
                
               // Undoes the header and lines written so far; the key taken from GetICMaxNumOld is
               // not given back by this method.
               oCnK3.RollBack();
                return false;
            }
        }

         /// <summary>
         /// Loads the header with key lngBillKey into omodel and its lines into DetailColl; returns
         /// false with a message when no header row has that key.
         /// </summary>
         public override bool ShowBill(long lngBillKey, ref string sReturn)
         {
           

             try
             {
                 DataSet oDs = oCnK3.RunProcReturn("Select * from ICStockBill Where FInterID=" + lngBillKey.ToString(), "ICStockBill");
                 if (oDs.Tables[0].Rows.Count == 0)
                 {
                     sReturn = "单据未找到！";
                     return false;
                 }

                 // Reads each field from the first, and only expected, header row.
                 omodel.HInterID = ClsPub.isLong(oDs.Tables[0].Rows[0]["FInterID"].ToString());
                 omodel.HBillNo = oDs.Tables[0].Rows[0]["FBillNo"].ToString().Trim();
                 // Parses the date from its text form, so the result depends on how the current
                 // culture reads that text.
                 omodel.HDate = Convert.ToDateTime(oDs.Tables[0].Rows[0]["Fdate"].ToString().Trim());
                 omodel.HRemark = oDs.Tables[0].Rows[0]["FNote"].ToString().Trim();
                 omodel.HDeptID = ClsPub.isLong(oDs.Tables[0].Rows[0]["FDeptID"].ToString());
                 omodel.HEmpID = ClsPub.isLong(oDs.Tables[0].Rows[0]["FEmpID"].ToString());
                 omodel.HManagerID = ClsPub.isLong(oDs.Tables[0].Rows[0]["FManagerID"].ToString());
                 omodel.HSupplyID = ClsPub.isLong(oDs.Tables[0].Rows[0]["FSupplyID"].ToString());
                 omodel.HSManagerID = ClsPub.isLong(oDs.Tables[0].Rows[0]["FFManagerID"].ToString());
                 omodel.HSCWHID = ClsPub.isLong(oDs.Tables[0].Rows[0]["FDCStockID"].ToString());
                 omodel.HExplanation = ClsPub.isStrNull(oDs.Tables[0].Rows[0]["FExplanation"].ToString());
                 omodel.HRedBlueFlag = ClsPub.isBool(oDs.Tables[0].Rows[0]["FROB"].ToString());
        

                // Turns FBillerID into a user name; when no user has that id, HMaker keeps
                // whatever value it had before.
                DataSet  oDsTmp = oCnK3.RunProcReturn("select fname from t_User where fuserid=" + ClsPub.isLong(oDs.Tables[0].Rows[0]["FBillerID"])  ,"t_User" );

                if (oDsTmp.Tables[0].Rows.Count!=0)
                {
                    omodel.HMaker = oDsTmp.Tables[0].Rows[0][0].ToString ();
                }

                
                omodel.HCheckDate=oDs.Tables [0].Rows [0]["FCheckDate"].ToString ().Trim ();
                // A checker id of 0 clears HChecker; a nonzero id with no matching user leaves the
                // old HChecker in place.
                if (ClsPub.isLong(oDs.Tables[0].Rows[0]["FCheckerID"]) != 0)
                {
                    oDsTmp = oCnK3.RunProcReturn("select fname from t_User where fuserid=" + ClsPub.isLong(oDs.Tables[0].Rows[0]["FCheckerID"]), "t_User");
                    if (oDsTmp.Tables[0].Rows.Count != 0)
                    {
                        omodel.HChecker = oDsTmp.Tables[0].Rows[0][0].ToString();
                    }
                }
                else
                {
                    omodel.HChecker  = "";     
                }

                
                // Lines are read with no ORDER BY, so DetailColl takes them in the order the
                // database returns.
                oDs = oCnK3.RunProcReturn("Select * from ICStockBillEntry Where FInterID=" + lngBillKey.ToString(), "ICStockBillEntry");




                // Cleared first so lines from an earlier bill do not mix with the ones read here.
                DetailColl.Clear();
                for (int i = 0; i < oDs.Tables[0].Rows.Count; i++)
                {
                    ClsKf_OtherOutBillSub_K3 modelSub = new ClsKf_OtherOutBillSub_K3();

                    modelSub.HInterID = ClsPub.isLong(oDs.Tables[0].Rows[i]["FInterID"].ToString());
                    modelSub.HEntryID  = ClsPub.isLong(oDs.Tables[0].Rows[i]["FEntryID"].ToString());
                    modelSub.HMaterID = ClsPub.isLong(oDs.Tables[0].Rows[i]["FItemID"].ToString());
                    modelSub.HPropertyID = ClsPub.isLong(oDs.Tables[0].Rows[i]["FAuxPropID"].ToString());
                    modelSub.HUnitID = ClsPub.isLong(oDs.Tables[0].Rows[i]["FUnitID"].ToString());
                  
                    modelSub.HSecUnitRate = ClsPub.isDoule(oDs.Tables[0].Rows[i]["FSecCoefficient"].ToString());
                    modelSub.HDCStockID = ClsPub.isLong(oDs.Tables[0].Rows[i]["FDCStockID"].ToString());
                    modelSub.HSCWHID  = ClsPub.isLong(oDs.Tables[0].Rows[i]["FSCStockID"].ToString());
                     modelSub.HRemark = oDs.Tables[0].Rows[i]["FNote"].ToString().Trim();
                    modelSub.HQty = ClsPub.isDoule(oDs.Tables[0].Rows[i]["FQty"].ToString());
                    modelSub.HQtyMust = ClsPub.isDoule(oDs.Tables[0].Rows[i]["FQtyMust"].ToString());
                    modelSub.HAuxprice = ClsPub.isDoule(oDs.Tables[0].Rows[i]["Fauxprice"].ToString());
                    modelSub.HAmount = ClsPub.isDoule(oDs.Tables[0].Rows[i]["FAmount"].ToString());
                    modelSub.HBatchNo = oDs.Tables[0].Rows[i]["FBatchNo"].ToString().Trim();
                    modelSub.HSourceInterID = ClsPub.isLong(oDs.Tables[0].Rows[i]["FSourceInterId"].ToString());
                    modelSub.HSourceEntryID = ClsPub.isLong(oDs.Tables[0].Rows[i]["FSourceEntryID"].ToString());
                    modelSub.HSourceBillType = oDs.Tables[0].Rows[i]["FSourceTranType"].ToString().Trim();
                    modelSub.HSourceBillNo = oDs.Tables[0].Rows[i]["FSourceBillNo"].ToString().Trim();
                    
                    
                    DetailColl.Add(modelSub);
                }


                 sReturn = "显示单据成功！";
                 return true;
             }
             catch (Exception e)
             {
                 sReturn = e.Message;
                 return false;
             }
         }

         /// <summary>
         /// Returns true when another bill of this type already uses sBillNo. In add mode any match
         /// counts; in edit mode the bill lngBillKey itself is left out, so saving bill 100 with
         /// its own number gives false, while bill 101 holding the same number gives true.
         /// </summary>
         public virtual bool IsExistBillNo(ref string sReturn, string sBillNo, ClsPub.Enum_BillStatus oBillStatus, long lngBillKey)
         {
             string sSql;
           
             try
             {
                 sSql = "";
                if (oBillStatus ==ClsPub.Enum_BillStatus.eBillStatus_Add )
                 {
                     //新增模式下
                     sSql = "Select FInterID from ICStockBill where FTranType='" + BillType + "' and FBillNo ='" + SqlText(sBillNo) + "'";
                 }
                 else
                 {
                     //修改模式下
                     sSql = "Select FInterID from ICStockBill where FTranType='" + BillType + "' and FBillNo ='" + SqlText(sBillNo) + "' and FInterID<>" + lngBillKey.ToString ();
                 }
                 // Only the row count matters; the returned FInterID values are not read.
                 DataSet oDs = oCnK3.RunProcReturn(sSql, "ICStockBill");

                 if (oDs.Tables[0].Rows.Count == 0)
                 {
                     sReturn = "单号未重复";
                     return false;
                 }
                 else
                 {
                     sReturn = "单号重复";
                     return true;
                 }
             }
             catch (Exception e)
             {
                 sReturn = e.Message;
                 // An error also returns true, so a caller that blocks duplicates blocks the save
                 // when the check fails.
                 return true;
             }
         }

         /// <summary>
        /// 删除单据
        /// </summary>
        /// <param name="lngBillKey"></param>
        /// <param name="sReturn"></param>
        public virtual bool DeleteBill(long lngBillKey, ref string sReturn)
         {
             try
             {
                 // Lines are deleted before the header, and both deletes commit together or not at
                 // all.
                 oCnK3.BeginTran();
               
                    oCnK3.RunProc("Delete From  ICStockBillEntry where FInterID=" + lngBillKey.ToString());
                    oCnK3.RunProc("Delete From  icstockbill where FInterID=" + lngBillKey.ToString());
                    

                 sReturn = "删除单据成功！";
                 oCnK3.Commit();
                 return true;
             }
             catch (Exception e)
             {
                 // After rolling back, the exception is thrown again, so callers get an exception
                 // here rather than a false return.
                 sReturn = e.Message;
                 oCnK3.RollBack();
                 throw e;
             }
         }

        /// <summary>
        /// 回删关联
        /// </summary>
        public override  void DeleteRelation(ref string sReturn,long lngBillKey )
         {
            

         }
    }
}
