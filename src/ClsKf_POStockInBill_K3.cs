/*
 * Loads, saves and deletes one purchase stock-in bill in the K3 tables ICStockBill (header) and
 * ICStockBillEntry (lines), all through the single oCnK3 connection. The bill is held in two
 * shared fields: omodel for the header and DetailColl for the lines. ShowBill fills them from the
 * database, and AddBill and ModifyBill write them back, so the caller must fill them, or call
 * ShowBill, before saving. Each save resolves the biller, inserts every line and then the header
 * inside one transaction, and runs the related-data procedures. DeleteBill removes both tables in
 * a transaction, and IsExistBillNo checks that a bill number is unique within this bill type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SQLHelper;
using DBUtility;
using Model;
using System.Windows.Forms;
using Pub_Class;
using System.Data.SqlClient;

namespace DAL
{
    /// <summary>
    /// 采购入库单
    /// </summary>
    public class ClsKf_POStockInBill_K3 : ClsXt_BaseBill
    {
        /// <summary>
        /// Header of the current bill. ShowBill fills it, and AddBill and ModifyBill read it after
        /// setting HBillerID, HBillType and HInterID themselves.
        /// </summary>
        public Model.ClsKf_POStockInBillMain_K3 omodel = new ClsKf_POStockInBillMain_K3();
        /// <summary>
        /// Lines of the current bill. The save methods stamp each line with the header's HInterID
        /// before inserting it, and ShowBill clears the list and refills it.
        /// </summary>
        public List<Model.ClsKf_POStockInBillSub_K3> DetailColl = new List<ClsKf_POStockInBillSub_K3>();
        /// <summary>
        /// The one connection used for every read and write here. Its BeginTran, Commit and
        /// RollBack wrap the write methods, so a statement sent between BeginTran and Commit
        /// belongs to that transaction.
        /// </summary>
        public ClsCNK3 oCnK3 = new ClsCNK3();
        
        public ClsKf_POStockInBill_K3()
        {
            // Entry table for the base class. Only one entry table is used, so the other sub-table
            // slots stay empty.
            MvarItemKeySub = "ICStockBillEntry";
            MvarItemKeySub2 = "";
            MvarItemKeySub3 = "";
            MvarItemKeySub4 = "";

            MvarItemKey = "ICStockBill";
            MvarReportTitle = "采购验收入库单";
            // BillType is pasted into SQL as the FTranType filter in IsExistBillNo and as the
            // first argument of p_UpdateBillRelateData, and is also copied into omodel.HBillType.
            BillType = "1";

        }

        ~ClsKf_POStockInBill_K3()
        {
            DetailColl = null;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal; for example
        /// a'b becomes a''b. A null value becomes an empty string.
        /// </summary>
        private static string SqlText(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        public override bool ModifyBill(long lngBillKey, ref string sReturn)
        {
            DataSet ods = new DataSet();
            string sourcebilltype = "";
            try
            {
                sourcebilltype = "";

                // Maps the current user name to a K3 user id. If no user row is found, a fixed id
                // is used instead.
                ods = oCnK3.RunProcReturn("select top 1 fuserid from t_User where fname='" + SqlText(ClsPub.CurUserName) + "'", "t_User");
                if (ods.Tables[0].Rows.Count != 0)
                    omodel.HBillerID = ClsPub.isLong(ods.Tables[0].Rows[0][0]);
                else
                    omodel.HBillerID = 16394;

                omodel.HBillType = BillType;

                // The biller lookup above runs on oCnK3, outside this transaction. Everything from
                // here to Commit runs on oCnK3 and is rolled back together.
                oCnK3.BeginTran();
                // The caller's key is reused rather than a new one being allocated, so the
                // rewritten bill keeps the same FInterID.
                omodel.HInterID = lngBillKey;
        
                // Removes the header and its lines under the same FInterID so the inserts below
                // can reuse the key.
                oCnK3.RunProc("Delete From ICStockBill  where FInterID=" + lngBillKey.ToString());
                oCnK3.RunProc("Delete From ICStockBillEntry  where FInterID=" + lngBillKey.ToString());

                // Lines are inserted before the header. After the loop, sourcebilltype holds the
                // last line's HSourceBillType, or stays empty when DetailColl has no lines.
                foreach (ClsKf_POStockInBillSub_K3 odtl in DetailColl)
                {
                    odtl.HInterID = omodel.HInterID;                    
                    oCnK3.RunProc(K3_BaseFun.Fun_GetAddBillSubSQL_POStockIn(odtl, ClsPub.VersionNum));
                    sourcebilltype = odtl.HSourceBillType;
                }

                oCnK3.RunProc(K3_BaseFun.Fun_GetAddBillMainSQL_POStockIn(omodel, ClsPub.VersionNum));

                // Runs only after the header and all lines exist, because it is given the bill key
                // and both table names.
                oCnK3.RunProc("EXEC p_UpdateBillRelateData " + BillType + "," + omodel.HInterID.ToString() + ",'ICStockBill','ICStockBillEntry'");

                // The procedure is chosen from the last line alone, so a bill whose lines have
                // mixed sources follows its last line. A bill with no lines takes the ByCheck
                // branch.
                if (sourcebilltype == "72")
                {
                    oCnK3.RunProc("EXEC h_p_K3_UpdateBillRelateData_POStockIn " + omodel.HInterID.ToString()); 
                
                }
                else
                {
                    oCnK3.RunProc("EXEC h_p_K3_UpdateBillRelateData_POStockInByCheck " + omodel.HInterID.ToString());
                }

                // sReturn is set before Commit. If Commit throws, the catch block replaces the
                // message with the exception text.
                sReturn = "修改单据成功！";
                oCnK3.Commit();
                return true;

            }
            catch (Exception ex)
            {
                sReturn = ex.Message;
                // The transaction is rolled back and the exception is rethrown, so a failure
                // reaches the caller as an exception and the method never returns false.
                oCnK3.RollBack();
                throw ex;
            }
        }
        public override bool AddBill(ref string sReturn)
        {
            DataSet ods = new DataSet();
            string sourcebilltype = "";
            DataSet ods1;
            try
            {
                sourcebilltype = "";

                ods=oCnK3.RunProcReturn("select top 1 fuserid from t_User where fname='"+SqlText(ClsPub.CurUserName)+"'","t_User");
                if (ods.Tables[0].Rows.Count != 0)
                    omodel.HBillerID = ClsPub.isLong(ods.Tables[0].Rows[0][0]);
                else
                    omodel.HBillerID = 16394;

                omodel.HBillType = BillType;

                // Allocates the new FInterID through GetICMaxNumOld before the transaction opens.
                // If no row comes back, omodel.HInterID keeps whatever value it already had.
                ods1 = oCnK3.RunProcReturn("declare @InterID int set @InterID=0 exec GetICMaxNumOld  'ICStockBill',@InterID output select ltrim(@InterID)", "xt_xtgnb");
                if (ods1.Tables[0].Rows.Count != 0)
                    omodel.HInterID = ClsPub.isLong(ods1.Tables[0].Rows[0][0]);

                
                // Only the inserts and the procedure calls are inside the transaction. The biller
                // and key lookups above are already done.
                oCnK3.BeginTran();
        
                // Same order as ModifyBill: lines first, each stamped with the new key, and the
                // last line decides sourcebilltype.
                foreach (ClsKf_POStockInBillSub_K3 odtl in DetailColl)
                {
                    odtl.HInterID = omodel.HInterID;                    
                    oCnK3.RunProc(K3_BaseFun.Fun_GetAddBillSubSQL_POStockIn(odtl, ClsPub.VersionNum));
                    sourcebilltype = odtl.HSourceBillType;

                }

                oCnK3.RunProc(K3_BaseFun.Fun_GetAddBillMainSQL_POStockIn(omodel, ClsPub.VersionNum));

                oCnK3.RunProc("EXEC p_UpdateBillRelateData " + BillType + "," + omodel.HInterID.ToString() + ",'ICStockBill','ICStockBillEntry'");
                // The same rule as in ModifyBill: the last line's source type selects which
                // procedure runs.
                if (sourcebilltype == "72")
                {
                    oCnK3.RunProc("EXEC h_p_K3_UpdateBillRelateData_POStockIn " + omodel.HInterID.ToString());  
                }
                else
                {
                    oCnK3.RunProc("EXEC h_p_K3_UpdateBillRelateData_POStockInByCheck " + omodel.HInterID.ToString());
                }          
                
                sReturn = "新增单据成功！";
                oCnK3.Commit();
                return true;

            }
            catch (Exception ex)
            {
                sReturn = ex.Message;
                oCnK3.RollBack();
                throw ex;
            }
        }

        public override bool ShowBill(long lngBillKey, ref string sReturn)
        {
            DataSet ods = new DataSet();
            try
            {
                // A read with no transaction. A missing header returns false with a message
                // instead of throwing.
                ods = oCnK3.RunProcReturn("Select * from ICStockBill Where FInterID=" + lngBillKey.ToString(), "ICStockBill");
                if (ods.Tables[0].Rows.Count == 0)
                {
                    sReturn = "单据未找到！";
                    return false;
                }

                omodel.HInterID = ClsPub.isLong(ods.Tables[0].Rows[0]["FInterID"].ToString());
                omodel.HBillNo = ods.Tables[0].Rows[0]["FBillNo"].ToString().Trim();
                // Convert.ToDateTime throws on an empty or unparsable Fdate. That failure goes to
                // the catch block and is rethrown.
                omodel.HDate = Convert.ToDateTime(ods.Tables[0].Rows[0]["Fdate"].ToString().Trim());
                omodel.HRemark = ods.Tables[0].Rows[0]["FNote"].ToString().Trim();
                omodel.HDeptID = ClsPub.isLong(ods.Tables[0].Rows[0]["FDeptID"].ToString());
                omodel.HEmpID = ClsPub.isLong(ods.Tables[0].Rows[0]["FEmpID"].ToString());
                omodel.HManagerID = ClsPub.isLong(ods.Tables[0].Rows[0]["FManagerID"].ToString());
                omodel.HSupID = ClsPub.isLong(ods.Tables[0].Rows[0]["FSupplyID"].ToString());
                omodel.HSecManagerID = ClsPub.isLong(ods.Tables[0].Rows[0]["FFManagerID"].ToString());
                omodel.HWHID = ClsPub.isLong(ods.Tables[0].Rows[0]["FDCStockID"].ToString());
                omodel.HKeeperID = ClsPub.isLong(ods.Tables[0].Rows[0]["FSManagerID"].ToString());
                omodel.HExplanation = ClsPub.isStrNull(ods.Tables[0].Rows[0]["FExplanation"].ToString());
                omodel.HRedBlueFlag = ClsPub.isLong(ods.Tables[0].Rows[0]["FROB"].ToString());
                omodel.HSCWHID = ClsPub.isLong(ods.Tables[0].Rows[0]["FSCStockID"].ToString());
                omodel.HCussentAcctID = ClsPub.isLong(ods.Tables[0].Rows[0]["FCussentAcctID"].ToString());                
                omodel.HPOStyle = ClsPub.isLong(ods.Tables[0].Rows[0]["FPOStyle"].ToString());
                // Turns FBillerID into a user name. If no user row matches, HMaker keeps the value
                // it had before.
                DataSet odsTmp = oCnK3.RunProcReturn("select fname from t_User where fuserid=" + ClsPub.isLong(ods.Tables[0].Rows[0]["FBillerID"]), "t_User");
                if (odsTmp.Tables[0].Rows.Count != 0)
                    omodel.HMaker = odsTmp.Tables[0].Rows[0][0].ToString();


                // The check date is kept as text. A null column gives an empty string.
                omodel.HCheckDate = ods.Tables[0].Rows[0]["FCheckDate"].ToString().Trim();

                // A checker id of zero clears HChecker. A nonzero id with no matching user row
                // leaves the previous HChecker unchanged.
                if (ClsPub.isLong(ods.Tables[0].Rows[0]["FCheckerID"]) != 0)
                {
                    odsTmp = oCnK3.RunProcReturn("select fname from t_User where fuserid=" + ClsPub.isLong(ods.Tables[0].Rows[0]["FCheckerID"]), "t_User");
                    if (odsTmp.Tables[0].Rows.Count != 0)
                        omodel.HChecker = odsTmp.Tables[0].Rows[0][0].ToString();
                }
                else
                    omodel.HChecker = "";

                DataSet odss = oCnK3.RunProcReturn("Select * from ICStockBillEntry Where FInterID=" + lngBillKey.ToString(), "ICStockBillEntry");
                // The list is cleared first so that lines loaded or edited earlier do not mix with
                // the lines being loaded.
                DetailColl.Clear();
                for (int i = 0; i < odss.Tables[0].Rows.Count; i++)
                {
                    ClsKf_POStockInBillSub_K3 odtl = new ClsKf_POStockInBillSub_K3();
                    odtl.HInterID = ClsPub.isLong(odss.Tables[0].Rows[i]["FInterID"].ToString());
                    odtl.HEntryID = ClsPub.isLong(odss.Tables[0].Rows[i]["FEntryID"].ToString());
                    odtl.HMaterID = ClsPub.isLong(odss.Tables[0].Rows[i]["FItemID"].ToString());
                    odtl.HPropertyID = ClsPub.isLong(odss.Tables[0].Rows[i]["FAuxPropID"].ToString());
                    odtl.HUnitID = ClsPub.isLong(odss.Tables[0].Rows[i]["FUnitID"].ToString());
                    odtl.HSecUnitRate = ClsPub.isDoule(odss.Tables[0].Rows[i]["FSecCoefficient"].ToString());
                    // Each line takes its own warehouse (FDCStockID), secondary warehouse
                    // (FSCStockID) and location (FDCSPID), apart from the header's values.
                    odtl.HWHID = ClsPub.isLong(odss.Tables[0].Rows[i]["FDCStockID"].ToString());
                    odtl.HSCWHID = ClsPub.isLong(odss.Tables[0].Rows[i]["FSCStockID"].ToString());
                    odtl.HSPID = ClsPub.isLong(odss.Tables[0].Rows[i]["FDCSPID"].ToString());
                    odtl.HRemark = odss.Tables[0].Rows[i]["FNote"].ToString().Trim();
                    odtl.HQty = ClsPub.isDoule(odss.Tables[0].Rows[i]["FQty"].ToString());
                    odtl.HAuxQty = ClsPub.isDoule(odss.Tables[0].Rows[i]["FAuxQty"].ToString());
                    odtl.HQtyMust = ClsPub.isDoule(odss.Tables[0].Rows[i]["FQtyMust"].ToString());
                    // Price is read from Fauxprice and money from FAmount. Neither is recomputed
                    // from the quantity.
                    odtl.HPrice = ClsPub.isDoule(odss.Tables[0].Rows[i]["Fauxprice"].ToString());
                    odtl.HMoney = ClsPub.isDoule(odss.Tables[0].Rows[i]["FAmount"].ToString());
                    odtl.HBatchNo = odss.Tables[0].Rows[i]["FBatchNo"].ToString().Trim();
                    odtl.HSourceInterID = ClsPub.isLong(odss.Tables[0].Rows[i]["FSourceInterId"].ToString());
                    odtl.HSourceEntryID = ClsPub.isLong(odss.Tables[0].Rows[i]["FSourceEntryID"].ToString());
                    odtl.HSourceBillType = odss.Tables[0].Rows[i]["FSourceTranType"].ToString().Trim();
                    odtl.HSourceBillNo = odss.Tables[0].Rows[i]["FSourceBillNo"].ToString().Trim();
                    odtl.HPOOrderBillNo = odss.Tables[0].Rows[i]["FOrderBillNo"].ToString().Trim();
                    odtl.HPOOrderInterID = ClsPub.isLong(odss.Tables[0].Rows[i]["FOrderInterID"].ToString());
                    odtl.HPOOrderEntryID = ClsPub.isLong(odss.Tables[0].Rows[i]["FOrderEntryID"].ToString());

                    DetailColl.Add(odtl);
                }

                sReturn = "显示单据成功！";
                return true;
            }
            catch (Exception ex)
            {
                sReturn = ex.Message;
                // Nothing was opened in a transaction here, so the exception is rethrown without a
                // rollback.
                throw ex;
            }
        }

        /// <summary>
        /// Deletes the ICStockBill header and its entry rows, inside one transaction. On failure it
        /// rolls back and rethrows.
        /// </summary>
        public virtual bool DeleteBill(long lngBillKey, ref string sReturn)
        {

            try
            {
                oCnK3.BeginTran();
                // Header and lines are deleted in one transaction, so if the second delete fails,
                // the first is rolled back too.
                oCnK3.RunProc("Delete From  icstockbill where FInterID=" + lngBillKey.ToString());
                oCnK3.RunProc("Delete From ICStockBillEntry where FInterID=" + lngBillKey.ToString());
                sReturn = "删除单据成功！";
                oCnK3.Commit();
                return true;
            }
            catch (Exception ex)
            {
                sReturn = ex.Message;
                oCnK3.RollBack();
                throw ex;
            }
        }

        /// <summary>
        /// Left empty, so deleting this bill removes no related records.
        /// </summary>
        public override void DeleteRelation(ref string sReturn, long lngBillKey)
        {
        }

        /// <summary>
        /// 检查采购入库单单号是否重复
        /// </summary>
        /// <param name="lngBillKey">单据主表ID</param>
        /// <param name="sReturn">返回信息</param>
        /// <param name="sBillNo">单号</param>
        /// <param name="oBillStatus">单据状态</param>
        public virtual bool IsExistBillNo(ref string sReturn, string sBillNo, ClsPub.Enum_BillStatus oBillStatus, long lngBillKey)
        {
            string sSQL = "";
            try
            {
               // When adding, any bill of this type with the same number counts as a duplicate.
               // When editing, the bill's own row (lngBillKey) is excluded, so saving it with its
               // unchanged number is not flagged.
               if (oBillStatus == ClsPub.Enum_BillStatus.eBillStatus_Add)
                   sSQL = "Select FInterID from ICStockBill where FTranType='" + BillType + "' and FBillNo ='" + SqlText(sBillNo) + "'";
               else
                sSQL = "Select FInterID from ICStockBill where FTranType='" + BillType + "' and FBillNo ='" + SqlText(sBillNo) + "' and FInterID<>" + lngBillKey.ToString();

                DataSet ods = new DataSet();
                ods = oCnK3.RunProcReturn(sSQL, "ICStockBill");
                // One or more matching rows means the number is already used.
                if (ods.Tables[0].Rows.Count != 0)
                {
                    sReturn = "单号重复";
                    return true;
                }
                else
                {
                    sReturn = "单号未重复";
                    return false;
                }
            }
            catch (Exception e)
            {
                sReturn = e.Message;
                // On any error the method returns true, so a caller that treats true as a
                // duplicate will refuse the save.
                return true;
            }
        }
    }
}
