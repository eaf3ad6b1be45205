/*
 * Saves, loads and deletes one stock bill of BillType "21" in the ICStockBill header table and its
 * ICStockBillEntry lines, through the oCnK3 connection. The omodel header and the DetailColl lines
 * are shared state. ShowBill fills them from the database, and AddBill or ModifyBill write them
 * back as built SQL strings. Each write path opens a transaction, inserts the entry rows before
 * the header row, then runs p_UpdateBillRelateData, and commits. On any error it rolls back, puts
 * the message in sReturn and rethrows. AddBill_PDA is a separate save path that leaves line
 * insertion to a stored procedure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using Model;
using Pub_Control;
using Pub_Class;
using SQLHelper;
using DBUtility;
namespace DAL
{
    /// <summary>
    /// The base class supplies the table-key fields, BillType and the oCn connection used for the
    /// bar-code lookup; this class uses oCnK3 for all bill reads and writes.
    /// </summary>
    public class ClsKf_SellOutBill_K3 : ClsXt_BaseBill
    {
        /// <summary>
        /// Header of the bill being edited; its HInterID is the FInterID key for every query, so it
        /// must be set before ModifyBill or AddBill_PDA run.
        /// </summary>
        public ClsKf_SellOutBillMain_K3 omodel = new ClsKf_SellOutBillMain_K3();
        /// <summary>
        /// Entry lines for the current bill; ShowBill clears and refills it, and AddBill and
        /// ModifyBill write one ICStockBillEntry row per item in list order.
        /// </summary>
        public List<ClsKf_SellOutBillSub_K3> DetailColl = new List<ClsKf_SellOutBillSub_K3>();
        /// <summary>
        /// Connection that carries the BeginTran, RunProc, Commit and RollBack calls, so every
        /// statement in a save runs inside one transaction.
        /// </summary>
        public ClsCNK3 oCnK3 = new ClsCNK3();
        /// <summary>
        /// Sets the header and entry table names and the transaction type; BillType "21" is written
        /// as FTranType and is also the filter in IsExistBillNo, so the three must agree.
        /// </summary>
        public ClsKf_SellOutBill_K3()
        {
            this.MvarItemKeySub = "ICStockBillEntry";
            this.MvarItemKeySub2 = "";
            this.MvarItemKeySub3 = "";
            this.MvarItemKeySub4 = "";
            this.MvarItemKey = "ICStockBill";
            this.MvarReportTitle = "销售出库单";
            this.BillType = "21";



        }
        ~ClsKf_SellOutBill_K3()
        {

            DetailColl = null;

        }

        /// <summary>
        /// Doubles every single quote so a value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null stays null, and C# string concatenation then inserts it as an
        /// empty string.
        /// </summary>
        private static string EscapeSql(string sValue)
        {
            return sValue == null ? null : sValue.Replace("'", "''");
        }

       /// <summary>
       /// Replaces the stored bill rather than updating it. It deletes the header and all entries
       /// for lngBillKey, then reinserts them from omodel and DetailColl. It returns true on
       /// success and never returns false; failures roll back and rethrow.
       /// </summary>
       public override bool ModifyBill(long lngBillKey, ref string sReturn)
        {
            // Written into FBillerID of the header in both AddBill and ModifyBill; ShowBill later
            // turns that column into a user name through t_User.
            long UserID = 16394;
            try
            {
                // The transaction opens before the deletes, so a failed insert rolls back the
                // deletes too and the old bill survives.
                oCnK3.BeginTran();
                omodel.HInterID = lngBillKey;
                // omodel.HInterID is forced to lngBillKey first, so the reinserted rows keep the
                // same FInterID as the deleted ones.
                oCnK3.RunProc("Delete From ICStockBill  where FInterID=" + lngBillKey.ToString());
                oCnK3.RunProc("Delete From ICStockBillEntry  where FInterID=" + lngBillKey.ToString());
                // Each line's HEntryID is written as given; no numbering is done here, so
                // DetailColl must already carry the entry numbers to keep.
                foreach (ClsKf_SellOutBillSub_K3 m in DetailColl)
                {
                    oCnK3.RunProc("INSERT INTO ICStockBillEntry (FInterID,FEntryID,FBrNo,FMapNumber,FMapName,FItemID,FAuxPropID,FBatchNo,FQty,FUnitID,FAuxQtyMust,Fauxqty,FSecCoefficient,FSecQty,FAuxPlanPrice,FPlanAmount,Fauxprice,Famount,Fnote,FKFDate,FKFPeriod,FPeriodDate,FDCStockID,FDCSPID,FConsignPrice,FDiscountRate,FDiscountAmount,FConsignAmount,FOrgBillEntryID,FSNListID,FSourceBillNo,FSourceTranType,FSourceInterId,FSourceEntryID,FContractBillNo,FContractInterID,FContractEntryID,FOrderBillNo,FOrderInterID,FOrderEntryID,FAllHookQTY,FCurrentHookQTY,FQtyMust,FSepcialSaleId,FAuxQtyInvoice,FQtyInvoice) " +
                        " VALUES (" + omodel.HInterID.ToString() + "," + m.HEntryID.ToString() + ",'0','',''," + m.HMaterID.ToString() + ",0,'" + EscapeSql(m.HBatchNo) + "'," + m.HQty.ToString() + "," + m.HUnitID.ToString() + "," + m.HAuxQtyMust.ToString() + "," + m.HAuxQty.ToString() + ",0," + m.HSecQty.ToString() + "," + m.HAuxPlanPrice.ToString() + "," + m.HPlanAmount.ToString() + "," + m.HAuxPrice.ToString() + "," + m.HAmount.ToString() + ",'" + EscapeSql(m.HRemark) + "',null,0,null," + m.HWhID.ToString() + "," + m.HSPID.ToString() + ",0,0,0,0,0,0,'" + EscapeSql(m.HSourceBillNo) + "','" + EscapeSql(m.HSourceTranType) + "'," + m.HSourceInterID.ToString() + "," + m.HSourceEntryID.ToString() + ",'',0,0,'',0,0,0,0," + m.HQtyMust.ToString() + ",0,0,0)");
                }
                // The header takes its keeper and manager IDs crosswise: HSecManagerID goes to
                // FFManagerID and HKeeperID to FSManagerID, the same mapping ShowBill reads back.
                // HDate is written with its default ToString format.
                oCnK3.RunProc("INSERT INTO ICStockBill(FInterID,FBillNo,FBrNo,FTranType,FCancellation,FStatus,FUpStockWhenSave,FROB,FHookStatus,Fdate,FSupplyID,FSaleStyle,FCheckDate,FFManagerID,FSManagerID,FBillerID,FDCStockID,FMultiCheckDate1,FMultiCheckDate2,FMultiCheckDate3,FVchInterID,FMultiCheckDate4,FMultiCheckDate5,FPOOrdBillNo,FMultiCheckDate6,FRelateBrID,FOrgBillInterID,FMarketingStyle,FSelTranType,FBrID,FFetchAdd,FExplanation,FDeptID,FEmpID,FManagerID,FVIPCardID,FVIPScore,FHolisticDiscountRate,FPOSName,FWorkShiftId,FLSSrcInterID,FNote)" +
                    " VALUES (" + omodel.HInterID.ToString() + ",'" + EscapeSql(omodel.HBillNo) + "','0','" + BillType  + "',0,0,0,1,0,'" + omodel.HDate.ToString() + "'," + omodel.HSupID + ",0,null," + omodel.HSecManagerID + "," + omodel.HKeeperID + "," + UserID + "," + omodel.HWHID + ",null,null,null,0,null,null,'',null,0,0,0,83,0,'" + EscapeSql(omodel.HAddress) + "','" + EscapeSql(omodel.HExplanation) + "'," + omodel.HDeptID.ToString() + "," + omodel.HEmpID.ToString() + "," + omodel.HManagerID.ToString() + ",0,0,0,'',0,0,'" + EscapeSql(omodel.HRemark) + "')");
                // Runs after both header and entries exist, passing the transaction type, the bill
                // id and both table names.
                oCnK3.RunProc("EXEC p_UpdateBillRelateData " + BillType  + "," + omodel.HInterID.ToString() + ",'ICStockBill','ICStockBillEntry'");
                sReturn = "修改单据成功！";
                oCnK3.Commit();
                return true;
            }
            catch (System.Exception ex)
            {
                sReturn = ex.Message;
                oCnK3.RollBack();
                throw ex;
            }

        }

        /// <summary>
        /// Creates a new bill. It takes a fresh FInterID from GetICMaxNumOld, then inserts the
        /// entries and header in the same column layout as ModifyBill. It returns true on success,
        /// and on failure it rolls back and rethrows.
        /// </summary>
        public override bool AddBill( ref string sReturn)
        {
            long UserID = 16394;
            DataSet oDataSet;
            try
            {
                // The id is fetched before BeginTran, so the call to GetICMaxNumOld is not part of
                // the rollback if a later insert fails.
                oDataSet = oCnK3.RunProcReturn("declare @InterID int set @InterID=0 exec GetICMaxNumOld  'ICStockBill',@InterID output select ltrim(@InterID)", "xt_xtgnb");
                // If no row comes back, omodel.HInterID keeps whatever value it already had, and
                // the inserts use that.
                if (oDataSet.Tables[0].Rows.Count != 0)
                {
                    omodel.HInterID = ClsPub.isLong(oDataSet.Tables[0].Rows[0][0]);
                }
                oCnK3.BeginTran();
                // Lines go in before the header, as in ModifyBill; because all inserts share one
                // transaction, a header failure also removes these rows.
                foreach (ClsKf_SellOutBillSub_K3 m in DetailColl)
                {

                    oCnK3.RunProc("INSERT INTO ICStockBillEntry (FInterID,FEntryID,FBrNo,FMapNumber,FMapName,FItemID,FAuxPropID,FBatchNo,FQty,FUnitID,FAuxQtyMust,Fauxqty,FSecCoefficient,FSecQty,FAuxPlanPrice,FPlanAmount,Fauxprice,Famount,Fnote,FKFDate,FKFPeriod,FPeriodDate,FDCStockID,FDCSPID,FConsignPrice,FDiscountRate,FDiscountAmount,FConsignAmount,FOrgBillEntryID,FSNListID,FSourceBillNo,FSourceTranType,FSourceInterId,FSourceEntryID,FContractBillNo,FContractInterID,FContractEntryID,FOrderBillNo,FOrderInterID,FOrderEntryID,FAllHookQTY,FCurrentHookQTY,FQtyMust,FSepcialSaleId,FAuxQtyInvoice,FQtyInvoice) " +
                        " VALUES (" + omodel.HInterID.ToString()  + "," + m.HEntryID.ToString()  + ",'0','','',"+m.HMaterID.ToString()+",0,'"+EscapeSql(m.HBatchNo)+"',"+m.HQty.ToString()+","+m.HUnitID.ToString()+","+ m.HAuxQtyMust.ToString()  +","+m.HAuxQty.ToString()+",0,"+ m.HSecQty.ToString() +","+ m.HAuxPlanPrice.ToString()  +","+ m.HPlanAmount.ToString() +","+m.HAuxPrice.ToString()+","+m.HAmount.ToString()+",'"+ EscapeSql(m.HRemark)  +"',null,0,null,"+ m.HWhID.ToString() +","+ m.HSPID.ToString()  +",0,0,0,0,0,0,'"+ EscapeSql(m.HSourceBillNo) +"','"+ EscapeSql(m.HSourceTranType) +"'," + m.HSourceInterID.ToString() + "," + m.HSourceEntryID.ToString() + ",'',0,0,'',0,0,0,0," + m.HQtyMust.ToString() + ",0,0,0)");

                }
                oCnK3.RunProc("INSERT INTO ICStockBill(FInterID,FBillNo,FBrNo,FTranType,FCancellation,FStatus,FUpStockWhenSave,FROB,FHookStatus,Fdate,FSupplyID,FSaleStyle,FCheckDate,FFManagerID,FSManagerID,FBillerID,FDCStockID,FMultiCheckDate1,FMultiCheckDate2,FMultiCheckDate3,FVchInterID,FMultiCheckDate4,FMultiCheckDate5,FPOOrdBillNo,FMultiCheckDate6,FRelateBrID,FOrgBillInterID,FMarketingStyle,FSelTranType,FBrID,FFetchAdd,FExplanation,FDeptID,FEmpID,FManagerID,FVIPCardID,FVIPScore,FHolisticDiscountRate,FPOSName,FWorkShiftId,FLSSrcInterID,FNote)" +
                    " VALUES (" + omodel.HInterID.ToString() + ",'" + EscapeSql(omodel.HBillNo) + "','0','" + BillType + "',0,0,0,1,0,'" + omodel.HDate.ToString() + "'," + omodel.HSupID  + ",0,null," + omodel.HSecManagerID + "," + omodel.HKeeperID+ "," + UserID + "," + omodel.HWHID+ ",null,null,null,0,null,null,'',null,0,0,0,83,0,'"+EscapeSql(omodel.HAddress) +"','"+ EscapeSql(omodel.HExplanation)   +"',"+ omodel.HDeptID.ToString()+ ","+omodel.HEmpID.ToString()+ ","+ omodel.HManagerID.ToString()+",0,0,0,'',0,0,'"+ EscapeSql(omodel.HRemark)  +"')");
                // Runs after the header and entries are inserted, inside the same transaction,
                // with the new bill id.
                oCnK3.RunProc("EXEC p_UpdateBillRelateData " + BillType +"," + omodel.HInterID.ToString() + ",'ICStockBill','ICStockBillEntry'");
                sReturn = "新增单据成功！";
                oCnK3.Commit();
                return true;
            }
            catch (System.Exception ex)
            {
                sReturn = ex.Message;
                oCnK3.RollBack();
                throw ex;
            }


        }
        /// <summary>
        /// Loads the header with lngBillKey into omodel and its lines into DetailColl. It returns
        /// false with a message when no header row exists. It resolves the maker and checker IDs to
        /// names through t_User.
        /// </summary>
        public override bool ShowBill(long lngBillKey, ref string sReturn)
        {
            try
            {
                DataSet oDataSet,orDataSet,oSubData;

                // Only the first row is read; FInterID is the key used for every ICStockBill and
                // ICStockBillEntry statement in this class.
                oDataSet = oCnK3.RunProcReturn("Select * from ICStockBill Where FInterID=" + lngBillKey.ToString(), "ICStockBill");
                if (oDataSet.Tables[0].Rows.Count == 0)
                {
                    sReturn = "单据未找到！";
                    return false;
                }
                omodel.HInterID = ClsPub.isLong(oDataSet.Tables[0].Rows[0]["FInterID"].ToString());
                omodel.HBillNo = oDataSet.Tables[0].Rows[0]["FBillNo"].ToString().Trim();
                // Convert.ToDateTime throws on an empty or unparsable FDate, which reaches the
                // catch and is rethrown.
                omodel.HDate = Convert.ToDateTime(oDataSet.Tables[0].Rows[0]["FDate"].ToString().Trim());
                omodel.HDeptID = ClsPub.isLong(oDataSet.Tables[0].Rows[0]["FDeptID"].ToString());
                omodel.HEmpID  = ClsPub.isLong(oDataSet.Tables[0].Rows[0]["FEmpID"].ToString());
                omodel.HManagerID = ClsPub.isLong(oDataSet.Tables[0].Rows[0]["FManagerID"].ToString());
                omodel.HSupID = ClsPub.isLong(oDataSet.Tables[0].Rows[0]["FSupplyID"].ToString());
                // The crosswise mapping matches the save methods: FSManagerID fills HKeeperID and
                // FFManagerID fills HSecManagerID.
                omodel.HKeeperID = ClsPub.isLong(oDataSet.Tables[0].Rows[0]["FSManagerID"].ToString());
                omodel.HSecManagerID = ClsPub.isLong(oDataSet.Tables[0].Rows[0]["FFManagerID"].ToString());
                omodel.HWHID = ClsPub.isLong(oDataSet.Tables[0].Rows[0]["FDCStockID"].ToString());
                omodel.HExplanation = ClsPub.isStrNull(oDataSet.Tables[0].Rows[0]["FExplanation"].ToString());
                omodel.HRemark = ClsPub.isStrNull(oDataSet.Tables[0].Rows[0]["FNote"].ToString());
                // If FBillerID has no t_User row, HMaker is left as it was before this call.
                orDataSet =oCnK3.RunProcReturn("select fname from t_User where fuserid="+ ClsPub.isLong(oDataSet.Tables[0].Rows[0]["FBillerID"]),"t_User");
                if (orDataSet.Tables[0].Rows.Count!=0)
                {
                    omodel.HMaker   =orDataSet.Tables[0].Rows[0][0].ToString();
                }
                omodel.HCheckDate = oDataSet.Tables[0].Rows[0]["FCheckDate"].ToString().Trim();
                // A checker id of 0 clears HChecker. A non-zero id with no t_User row leaves the
                // previous HChecker in place.
                if (ClsPub.isLong(oDataSet.Tables[0].Rows[0]["FCheckerID"])!=0)
                {
                    orDataSet = oCnK3.RunProcReturn("select fname from t_User where fuserid=" + ClsPub.isLong(oDataSet.Tables[0].Rows[0]["FCheckerID"]), "t_User");
                    if (orDataSet.Tables[0].Rows.Count != 0)
                    {
                        omodel.HChecker = orDataSet.Tables[0].Rows[0][0].ToString();
                    }
                }
                else
                {
                    omodel.HChecker = "";
                }
                // Entry rows come in the order the query returns them; no ORDER BY is given.
                oSubData = oCnK3.RunProcReturn("Select * from ICStockBillEntry Where FInterID=" + lngBillKey.ToString(), "ICStockBillEntry");
                // Cleared only after the header is found, so a missing bill leaves the previous
                // lines in DetailColl.
                DetailColl.Clear();
                for (int i = 0; i < oSubData.Tables[0].Rows.Count; i++)
                {
                    ClsKf_SellOutBillSub_K3 oDetailClass = new ClsKf_SellOutBillSub_K3();

                    oDetailClass.HInterID = ClsPub.isLong(oSubData.Tables[0].Rows[i]["FInterID"].ToString());
                    oDetailClass.HEntryID = ClsPub.isLong(oSubData.Tables[0].Rows[i]["FEntryID"].ToString());
                    oDetailClass.HMaterID = ClsPub.isLong(oSubData.Tables[0].Rows[i]["FItemID"].ToString());
                    oDetailClass.HAuxPropID = ClsPub.isLong(oSubData.Tables[0].Rows[i]["FAuxPropID"].ToString());
                    oDetailClass.HUnitID = ClsPub.isLong(oSubData.Tables[0].Rows[i]["FUnitID"].ToString());
                    oDetailClass.HSecCoefficient = ClsPub.isDoule(oSubData.Tables[0].Rows[i]["FSecCoefficient"].ToString());
                    oDetailClass.HBatchNo = oSubData.Tables[0].Rows[i]["FBatchNo"].ToString().Trim();
                    oDetailClass.HQty = ClsPub.isDoule(oSubData.Tables[0].Rows[i]["FQty"].ToString());
                    oDetailClass.HQtyMust = ClsPub.isDoule(oSubData.Tables[0].Rows[i]["FQtyMust"].ToString());
                    oDetailClass.HAuxQty = ClsPub.isDoule(oSubData.Tables[0].Rows[i]["FAuxqty"].ToString());
                    oDetailClass.HAuxQtyMust = ClsPub.isDoule(oSubData.Tables[0].Rows[i]["FAuxQtyMust"].ToString());
                    oDetailClass.HSecQty = ClsPub.isDoule(oSubData.Tables[0].Rows[i]["FSecQty"].ToString());
                    oDetailClass.HAuxPrice = ClsPub.isDoule(oSubData.Tables[0].Rows[i]["FAuxprice"].ToString());
                    oDetailClass.HAuxPlanPrice = ClsPub.isDoule(oSubData.Tables[0].Rows[i]["FAuxPlanPrice"].ToString());
                    oDetailClass.HAmount = ClsPub.isDoule(oSubData.Tables[0].Rows[i]["FAmount"].ToString());
                    oDetailClass.HPlanAmount = ClsPub.isDoule(oSubData.Tables[0].Rows[i]["FPlanAmount"].ToString());
                    oDetailClass.HWhID= ClsPub.isLong(oSubData.Tables[0].Rows[i]["FDCStockID"].ToString());
                    oDetailClass.HSPID = ClsPub.isLong(oSubData.Tables[0].Rows[i]["FDCSPID"].ToString());
                    oDetailClass.HRemark = oSubData.Tables[0].Rows[i]["FNote"].ToString().Trim();
                    oDetailClass.HSourceInterID = ClsPub.isLong(oSubData.Tables[0].Rows[i]["FSourceInterId"].ToString());
                    oDetailClass.HSourceEntryID = ClsPub.isLong(oSubData.Tables[0].Rows[i]["FSourceEntryID"].ToString());
                    oDetailClass.HSourceBillNo = oSubData.Tables[0].Rows[i]["FSourceBillNo"].ToString().Trim();
                    oDetailClass.HSourceTranType = oSubData.Tables[0].Rows[i]["FSourceTranType"].ToString().Trim();
                    oDetailClass.HOrderInterID = ClsPub.isLong(oSubData.Tables[0].Rows[i]["FOrderInterID"].ToString());
                    oDetailClass.HOrderEntryID = ClsPub.isLong(oSubData.Tables[0].Rows[i]["FOrderEntryID"].ToString());
                    oDetailClass.HOrderBillNo  = oSubData.Tables[0].Rows[i]["FOrderBillNo"].ToString().Trim();
                    DetailColl.Add(oDetailClass);
                }
                sReturn = "显示单据成功！";
                return true;
            }
            catch (System.Exception ex)
            {
                sReturn = ex.Message;
                throw ex;
            }
        }
        /// <summary>
        /// Deletes the header and all entries for lngBillKey in one transaction. A missing bill
        /// still counts as success, because deleting zero rows does not raise an error.
        /// </summary>
        public virtual bool DeleteBill(long lngBillKey, ref string sReturn)
        {
            try
            {
                oCnK3.BeginTran();
                oCnK3.RunProc("Delete From icstockbill where FInterID=" + lngBillKey.ToString());
                oCnK3.RunProc("Delete From ICStockBillEntry where FInterID=" + lngBillKey.ToString());
                sReturn = "删除单据成功！";
                oCnK3.Commit();
                return true;
            }
            catch (System.Exception ex)
            {
                sReturn = ex.Message;
                oCnK3.RollBack();
                throw ex;
            }
        }
        public override void DeleteRelation(ref string sReturn, long lngBillKey )
        {
        }
        /// <summary>
        /// Returns true when another bill of this BillType already uses sBillNo. In Add status
        /// every matching row counts. In other statuses the bill lngBillKey itself is left out, so
        /// saving a bill under its own number is not a duplicate.
        /// </summary>
        public virtual bool IsExistBillNo(ref string sReturn, string sBillNo, ClsPub.Enum_BillStatus oBillStatus, long lngBillKey)
        {
            string SqlStr;
            DataSet oDataSet;
            try
            {
                SqlStr = "";
                // Any status other than eBillStatus_Add takes the else branch and applies the
                // FInterID exclusion.
                if (oBillStatus == ClsPub.Enum_BillStatus.eBillStatus_Add)
                {
                    SqlStr = "Select FInterID from ICStockBill where FTranType='" + BillType + "' and FBillNo ='" + EscapeSql(sBillNo) + "'";
                }
                else
                {
                    SqlStr = "Select FInterID from ICStockBill where FTranType='" + BillType + "' and FBillNo ='" + EscapeSql(sBillNo) + "' and FInterID<>" + lngBillKey.ToString();
                }
                oDataSet = oCnK3.RunProcReturn(SqlStr, "ICStockBill");
                // One or more matching rows is enough; the matching ids are not returned.
                if (oDataSet.Tables[0].Rows.Count != 0)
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
            catch (System.Exception ex)
            {
                // A query failure returns true, as a duplicate does, so an unchecked number is
                // not taken as free; sReturn carries the message.
                sReturn = ex.Message;
                return true;
            }

        }

        /// <summary>
        /// Looks up a bar code through h_p_Kf_SellOutInfoByBarCode and returns a new line holding
        /// its material, batch, quantity, price and amount, or null when nothing is found.
        /// </summary>
        public ClsKf_SellOutBillSub_K3 get_SellOutInfoByBarCode(string sBarCode)
        {
            try
            {
                ClsKf_SellOutBillSub_K3 oModel = new ClsKf_SellOutBillSub_K3();

                // Runs on oCn, not oCnK3, and outside any transaction; messages from the call go
                // into ClsPub.sExeReturnInfo.
                DataSet ds=  oCn.RunProcReturn("exec h_p_Kf_SellOutInfoByBarCode '" + EscapeSql(sBarCode) + "'", "xt_xtgnb", ref ClsPub.sExeReturnInfo  );
                // A null DataSet or an empty first table both return null, so callers must check
                // for null before using the result.
                if (ds == null || ds.Tables[0].Rows.Count == 0)
                {
                    return null;
                }


                // The procedure's HPrice and HQty columns fill HAuxPrice and HAuxQty, and only the
                // first row is used.
                oModel.HAmount = ClsPub.isDoule(ds.Tables[0].Rows[0]["HAmount"]);
                oModel.HAuxPrice = ClsPub.isDoule(ds.Tables[0].Rows[0]["HPrice"]);
                oModel.HAuxQty = ClsPub.isDoule(ds.Tables[0].Rows[0]["HQty"]);
                oModel.HBarCode = sBarCode;
                oModel.HBatchNo = ds.Tables[0].Rows[0]["HBatchNo"].ToString();
                oModel.HMaterID = ClsPub.isLong(ds.Tables[0].Rows[0]["HMaterID"]);

                return oModel;
            }
            catch(Exception ex)
            {
                // Errors are added to the shared ClsPub.sExeReturnInfo rather than thrown, and the
                // method returns null as for a missing bar code.
                ClsPub.sExeReturnInfo += "根据条码获取相应信息失败！" + ex.Message;
                return null;
            }
        }

        //PDA销售出库单保存
        public bool  AddBill_PDA(ref string  sReturn)
        {
            try
            {
                // Saves a bill from the current omodel with a caller-set HInterID and HBillNo;
                // unlike AddBill, no new id is fetched here.
                oCnK3.BeginTran();
                // Only the header row is deleted first; ICStockBillEntry is not touched by this
                // method, so the procedure below handles the lines with the id and bill number.
                oCnK3.RunProc("Delete From ICStockBill  where FInterID=" + omodel.HInterID.ToString());
                // Runs before the header insert and inside the transaction, so a failure in either
                // step rolls back both.
                oCnK3.RunProc("EXEC h_p_Kf_SellOutBillSub_Insert_K3 " + omodel.HInterID.ToString()   + ",'" + EscapeSql(omodel.HBillNo) + "'");

                // FDate gets the server's current date from convert style 120 (yyyy-mm-dd, no
                // time), while FSettleDate gets the full getdate(). FBillerID comes from
                // omodel.FBillerID instead of a fixed user.
                oCnK3.RunProc("INSERT INTO ICStockBill (FInterID,FBillNo,FBrNo,FTranType,FCancellation " +
                    "    ,FStatus,FUpStockWhenSave,FROB,FHookStatus,Fdate " +
                    "    ,FSupplyID,FSaleStyle,FCheckDate,FConfirmDate " +
                    "    ,FFManagerID,FSManagerID,FBillerID,FConfirmer " +
                    "    ,FMultiCheckDate1,FMultiCheckDate2,FMultiCheckDate3 " +
                    "    ,FMultiCheckDate4,FMultiCheckDate5,FMultiCheckDate6 " +
                    "    ,FVchInterID,FPOOrdBillNo,FRelateBrID,FOrgBillInterID " +
                    "    ,FMarketingStyle,FSelTranType,FPrintCount,FBrID,FFetchAdd " +
                    "    ,FExplanation,FConfirmMem,FDeptID,FEmpID,FManagerID " +
                    "    ,FVIPCardID,FVIPScore,FHolisticDiscountRate,FPOSName " +
                    "    ,FWorkShiftId,FLSSrcInterID,FPayCondition,FManageType,FSettleDate,FConsignee) " +
                    " VALUES (" + omodel.HInterID.ToString() + ",'" + EscapeSql(omodel.HBillNo) + "','0','" + BillType + "',0 " +
                    "  ,0,0,1,0,convert(varchar(10),getdate(),120)," + omodel.HSupID.ToString()   + ",101,Null,Null " +
                    " ," + omodel.HSecManagerID.ToString()   + "," + omodel.HKeeperID.ToString() + "," + omodel.FBillerID.ToString()   + ",0,null,null,null,null,null,null,0 " +
                    ",'',0,0,12530,83,0,0,'','','',"+ omodel.HDeptID.ToString()   +","+ omodel.HEmpID.ToString() +","+ omodel.HManagerID.ToString() +",0,0,0,'',0,0,0,0,getdate(),0)");
                // Gives the new header a fresh FUUID as a separate update after the insert, still
                // inside the same transaction.
                oCnK3.RunProc("UPDATE ICStockBill SET FUUID=NEWID() WHERE FInterID=" + omodel.HInterID.ToString());
               
                sReturn = "新增单据成功！";
                oCnK3.Commit();
                return true;
            }
            catch (System.Exception ex)
            {
                sReturn = ex.Message;
                oCnK3.RollBack();
                throw ex;
            }
        }
    }
}
