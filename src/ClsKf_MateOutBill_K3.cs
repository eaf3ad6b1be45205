/*
 * Reads and writes one material-issue bill in the K3 tables ICStockBill (header) and
 * ICStockBillEntry (lines) through oCnK3, with the header held in omodel and the lines in
 * DetailColl. ShowBill loads both from the database, and AddBill and ModifyBill write whatever
 * they hold back out, so they must be filled or loaded first. Each write builds SQL text by
 * concatenation, runs K3 procedures that update related quantities, and then checks linked request
 * quantities before committing. AddBill also writes link rows through the second connection oCn
 * inside its own transaction.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SQLHelper;
using Model;
using Pub_Class;
using DBUtility;

namespace DAL
{
    /// <summary>
    /// Material-issue bill bound to transaction type BillType, with the header/line table names
    /// passed to the base bill class.
    /// </summary>
    public class ClsKf_MateOutBill_K3 : ClsXt_BaseBill
    {
        /// <summary>
        /// Only used by ModifyBill, to hold the over-quantity check result for the current line.
        /// </summary>
        private DataSet Ds;
        public ClsKf_MateOutBillMain_K3 omodel = new ClsKf_MateOutBillMain_K3();
        public System.Collections.Generic.List<ClsKf_MateOutBillSub_K3> DetailColl = new System.Collections.Generic.List<ClsKf_MateOutBillSub_K3>();
        /// <summary>
        /// Connection for the K3 stock-bill tables, users and procedures; every transaction in this
        /// class starts on it.
        /// </summary>
        public ClsCNK3 oCnK3 = new ClsCNK3();
        /// <summary>
        /// Second connection for the request tables and the KF_K3MOSQ link table; only AddBill
        /// opens a transaction on it.
        /// </summary>
        public ClsCN oCn = new ClsCN();

        public ClsKf_MateOutBill_K3()
            : base()
        {
            // Line table name; the header table name is set below in MvarItemKey.
            this.MvarItemKeySub = "ICStockBillEntry";
            this.MvarItemKeySub2 = "";
            this.MvarItemKeySub3 = "";
            this.MvarItemKeySub4 = "";
            this.MvarItemKey = "ICStockBill";
            this.MvarReportTitle = "生产领料单";
            // Written into FTranType on insert and compared with it in IsExistBillNo, so bills of
            // other types with the same number do not clash.
            this.BillType = "24";
        }
        ~ClsKf_MateOutBill_K3()
        {
            DetailColl = null;
        }

        /// <summary>
        /// Doubles each single quote so a text value stays inside its '...' literal when spliced
        /// into SQL; for example O'Neil becomes O''Neil. A null value returns null, which
        /// concatenates as an empty string.
        /// </summary>
        private static string SqlText(string sValue)
        {
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        /// <summary>
        /// 复写
        /// </summary>
        /// <param name="lngBillKey"></param>
        /// <param name="sReturn"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public override bool ModifyBill(long lngBillKey, ref string sReturn)
        {
            try
            {
                // The maker shown by ShowBill is kept as FBillerID; 0 when no K3 user has that name.
                long UserId = ClsPub.isLong(oCnK3.RunProcReturn("select isnull(max(fuserid),0) from t_User where fname=@HMaker", "t_User", ref ClsPub.sExeReturnInfo, oCnK3.CreatePara("@HMaker", omodel.HMaker ?? "")).Tables[0].Rows[0][0]);
                oCnK3.BeginTran();
                // The bill is rewritten rather than updated: the header and all its lines are
                // deleted, then reinserted under the same FInterID, so the stored lines end up
                // exactly as DetailColl holds them, and an empty DetailColl leaves a header with
                // no lines.
                oCnK3.RunProc("Delete From ICStockBill  where FInterID=" + lngBillKey);
                oCnK3.RunProc("Delete From ICStockBillEntry  where FInterID=" + lngBillKey);
                omodel.HInterID = lngBillKey;
                // The date goes in through ToShortDateString, so its text follows the current
                // culture's short date format.
                oCnK3.RunProc("Insert Into ICStockBill (FInterID,FBillNo,FBrNo,FTranType,FCancellation,FStatus,FUpStockWhenSave,FVchInterID,FROB,FHookStatus,Fdate,Fuse,FCheckDate,FFManagerID,FSManagerID,FBillerID,FAcctID,FMultiCheckLevel1,FMultiCheckDate1,FMultiCheckDate2,FMultiCheckDate3,FMultiCheckDate4,FMultiCheckDate5,FMultiCheckDate6,FPurposeID,FWBINTERID,FSelTranType,FBackFlushed,FDeptID,FManageType,FPrintCount)  values(" + omodel.HInterID + ",'" + SqlText(omodel.HBillNo) + "','0'," + BillType + ",0,0,1,0,"+omodel.HRedBlueFlag+",0,'" + omodel.HDate.ToShortDateString() + "','" + SqlText(omodel.HUse) + "',null," + omodel.HSecManagerID + "," + omodel.HKeeperID + "," + UserId + "," + omodel.HAcctID + ",null,null,null,null,null,null,null," + omodel.HPurposeID + ",0,85,0," + omodel.HDeptID + ",0,0) ");
                foreach (ClsKf_MateOutBillSub_K3 oKf_MateOutBillSub in DetailColl)
                {
                    // FQtyMust and FAuxQtyMust both take HQtyMust, FQty and Fauxqty both take
                    // HQty, FSCStockID takes HWHID, and FPPBomEntryID reuses HSourceEntryID;
                    // ShowBill reads FSCStockID back into HWHID.
                    oCnK3.RunProc("Insert into ICStockBillEntry  (FInterID,FEntryID,FBrNo,FItemID,FAuxPropID,FBatchNo,FQtyMust,FQty,FReProduceType,FCostOBJID,FCostObjGroupID,FUnitID,FAuxQtyMust,Fauxqty,FSecCoefficient,FSecQty,FAuxPlanPrice,FPlanAmount,Fauxprice,Famount,FBomInterID,Fnote,FKFDate,FKFPeriod,FPeriodDate,FSCStockID,FDCSPID,FOperSN,FOperID,FSNListID,FSourceBillNo,FSourceTranType,FSourceInterId,FSourceEntryID,FICMOBillNo,FICMOInterID,FPPBomEntryID,FInStockID,FIsVMI,FEntrySupply,FCostCenterID,FPlanMode,FMTONo,FPositionNo,FItemSize,FItemSuite,FDiscardID) values(" + omodel.HInterID + "," + oKf_MateOutBillSub.HEntryID + ",'0'," + oKf_MateOutBillSub.HMaterID + ",0,'" + SqlText(oKf_MateOutBillSub.HBatchNo) + "'," + oKf_MateOutBillSub.HQtyMust + "," + oKf_MateOutBillSub.HQty + ",1059,0,0," + oKf_MateOutBillSub.HUnitID + "," + oKf_MateOutBillSub.HQtyMust + ","+oKf_MateOutBillSub.HQty +","+oKf_MateOutBillSub.HSecUnitRate +",0,0,0," + oKf_MateOutBillSub.HPrice + "," + oKf_MateOutBillSub.HMoney + ",0,'"+SqlText(oKf_MateOutBillSub.HRemark) +"'," + "null" + ",0," + "null" + "," +oKf_MateOutBillSub.HWHID  +",0,0,0,0,'"+SqlText(oKf_MateOutBillSub.HSourceBillNo) +"','"+SqlText(oKf_MateOutBillSub.HSourceBillType)  +"',"+oKf_MateOutBillSub.HSourceInterID + ","+oKf_MateOutBillSub.HSourceEntryID +",'" + SqlText(oKf_MateOutBillSub.HICMOBillNo) + "',"+oKf_MateOutBillSub.HICMOInterID + ","+oKf_MateOutBillSub.HSourceEntryID +",0,0,0,0,14036,'','','','',0 )" + "");
                }
                // Runs only after every line is inserted, with the bill type, ID and both table
                // names.
                oCnK3.RunProc("EXEC p_UpdateBillRelateData " + BillType + "," + omodel.HInterID + ",'ICStockBill','ICStockBillEntry'");

                //修改相关单据关联数量
                foreach (ClsKf_MateOutBillSub_K3 oKf_MateOutBillSub in DetailColl)
                {
                    // The procedure's arguments do not depend on the line, so with three lines
                    // sourced from "1214" it runs three times with the same bill ID and type.
                    if (oKf_MateOutBillSub.HSourceBillType == "1214")
                    {
                        oCnK3.RunProc("exec h_p_K3_UpdateRelationQty 'ICStockBillEntry','Kf_MateOutRequestBillMain','Kf_MateOutRequestBillSub'," + omodel.HInterID + ",'" + oKf_MateOutBillSub.HSourceBillType + "'");//更新上游关联数量
                    }
                }

                foreach (ClsKf_MateOutBillSub_K3 oKf_MateOutBillSub in DetailColl)
                {
                    // Runs after the quantity update and before commit; any request line under
                    // this line's HSourceInterID whose HRelationQty exceeds HQty makes the whole
                    // edit roll back.
                    Ds = oCn.RunProcReturn("select * from Kf_MateOutRequestBillSub with (nolock) where HRelationQty>HQty and HInterID =" + oKf_MateOutBillSub.HSourceInterID, "Kf_MateOutRequestBillSub");
                    if (Ds.Tables[0].Rows.Count > 0)
                    {
                        // Only the K3 transaction exists here; oCn was not put into a transaction
                        // by this method.
                        oCnK3.RollBack();
                        sReturn = "关联数量超出，id：" + oKf_MateOutBillSub.HSourceInterID;
                        return false;
                    }
                }

                // Set before Commit; if Commit throws, the catch replaces it with the exception
                // message.
                sReturn = "修改单据成功！";
                oCnK3.Commit();
                return true;
            }
            catch (Exception ex)
            {
                sReturn = ex.Message;
                oCnK3.RollBack();
                return false;
            }
        }

        /// <summary>
        /// 复写
        /// </summary>
        /// <param name="sReturn"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public override bool AddBill(ref string sReturn)
        {
            try
            {
                long UserId = 0;
                // Finds the K3 user whose name matches the logged-in user; the first match is
                // used.
                DataSet dt = oCnK3.RunProcReturn("select top 1 fuserid from t_User where fname='" + SqlText(ClsPub.CurUserName) + "'", "t_User");
                if (dt.Tables[0].Rows.Count > 0)
                {
                    UserId = ClsPub.isLong(dt.Tables[0].Rows[0][0]);
                }
                else
                {
                    // Fallback FBillerID used when no K3 user has the current user's name.
                    UserId = 16394;
                }
	            // Runs before either transaction starts, so the number is taken even if the insert
	            // later rolls back.
	            DataSet oDs = oCnK3.RunProcReturn("declare @InterID int set @InterID=0 exec GetICMaxNumOld  'ICStockBill',@InterID output select ltrim(@InterID)", "GetICMaxNumOld");
                // The new key is the returned number plus 10000000; a returned 523 gives FInterID
                // 10000523.
                omodel.HInterID = 10000000 + ClsPub.isLong(oDs.Tables[0].Rows[0][0]);
                oCnK3.BeginTran();
                // Both transactions must commit together: every failure path below rolls back
                // oCnK3 first and then oCn.
                oCn.BeginTran();
                oCnK3.RunProc("Insert Into ICStockBill (FInterID,FBillNo,FBrNo,FTranType,FCancellation,FStatus,FUpStockWhenSave,FVchInterID,FROB,FHookStatus,Fdate,Fuse,FCheckDate,FFManagerID,FSManagerID,FBillerID,FAcctID,FMultiCheckLevel1,FMultiCheckDate1,FMultiCheckDate2,FMultiCheckDate3,FMultiCheckDate4,FMultiCheckDate5,FMultiCheckDate6,FPurposeID,FWBINTERID,FSelTranType,FBackFlushed,FDeptID,FManageType,FPrintCount)  values(" + omodel.HInterID + ",'" + SqlText(omodel.HBillNo) + "','0'," + BillType + ",0,0,1,0,"+omodel.HRedBlueFlag+",0,'" + omodel.HDate.ToShortDateString() + "','" + SqlText(omodel.HUse) + "',null," + omodel.HSecManagerID + "," + omodel.HKeeperID + "," + UserId + "," + omodel.HAcctID + ",null,null,null,null,null,null,null," + omodel.HPurposeID + ",0,85,0," + omodel.HDeptID + ",0,0) ");

                foreach (ClsKf_MateOutBillSub_K3 oKf_MateOutBillSub in DetailColl)
                {
                    // FReProduceType is 1059, and the production order number and ID come from
                    // the line, as in ModifyBill.
                    oCnK3.RunProc("Insert into ICStockBillEntry  (FInterID,FEntryID,FBrNo,FItemID,FAuxPropID,FBatchNo,FQtyMust,FQty,FReProduceType,FCostOBJID,FCostObjGroupID,FUnitID,FAuxQtyMust,Fauxqty,FSecCoefficient,FSecQty,FAuxPlanPrice,FPlanAmount,Fauxprice,Famount,FBomInterID,Fnote,FKFDate,FKFPeriod,FPeriodDate,FSCStockID,FDCSPID,FOperSN,FOperID,FSNListID,FSourceBillNo,FSourceTranType,FSourceInterId,FSourceEntryID,FICMOBillNo,FICMOInterID,FPPBomEntryID,FInStockID,FIsVMI,FEntrySupply,FCostCenterID,FPlanMode,FMTONo,FPositionNo,FItemSize,FItemSuite,FDiscardID) values(" + omodel.HInterID + "," + oKf_MateOutBillSub.HEntryID + ",'0'," + oKf_MateOutBillSub.HMaterID + ",0,'" + SqlText(oKf_MateOutBillSub.HBatchNo) + "'," + oKf_MateOutBillSub.HQtyMust + "," + oKf_MateOutBillSub.HQty + ",1059,0,0," + oKf_MateOutBillSub.HUnitID + "," + oKf_MateOutBillSub.HQtyMust + "," + oKf_MateOutBillSub.HQty + "," + oKf_MateOutBillSub.HSecUnitRate + ",0,0,0," + oKf_MateOutBillSub.HPrice + "," + oKf_MateOutBillSub.HMoney + ",0,'"+SqlText(oKf_MateOutBillSub .HRemark) +"'," + "null" + ",0," + "null" + "," + oKf_MateOutBillSub.HWHID + ",0,0,0,0,'" + SqlText(oKf_MateOutBillSub.HSourceBillNo) + "','" + SqlText(oKf_MateOutBillSub.HSourceBillType) + "'," + oKf_MateOutBillSub.HSourceInterID + "," + oKf_MateOutBillSub.HSourceEntryID + ",'" + SqlText(oKf_MateOutBillSub.HICMOBillNo) +"',"+oKf_MateOutBillSub.HICMOInterID +","+oKf_MateOutBillSub.HSourceEntryID +",0,0,0,0,14036,'','','','',0 )" + "");

                }
                // Same call ModifyBill makes after writing its lines.
                oCnK3.RunProc("EXEC p_UpdateBillRelateData " + BillType + "," + omodel.HInterID + ",'ICStockBill','ICStockBillEntry'");

                //处理K3关系表单据编号
                oCnK3.RunProc("UPDATE ICStockBill SET FUUID=NEWID() WHERE FInterID=" + omodel.HInterID);

                //修改上游关联数量
                oCnK3.RunProc("EXEC h_p_Kf_MateOutBillRelationQty_K3 " + omodel.HInterID);

                // Link rows tie each new line (bill ID, HEntryID) to its request line; lines with
                // HRequestInterID 0 get no link row and are skipped in the check below too.
                foreach (ClsKf_MateOutBillSub_K3 oKf_MateOutBillSub in DetailColl)
                {
                    if (oKf_MateOutBillSub.HRequestInterID != 0)
                    {
                        // This runs only for lines with a non-zero HRequestInterID, in oCn's
                        // transaction, which is rolled back with oCnK3's.
                        oCn.RunProc("insert into KF_K3MOSQ values(" + omodel.HInterID + "," + oKf_MateOutBillSub.HEntryID + "," + oKf_MateOutBillSub.HRequestInterID + "," + oKf_MateOutBillSub.HRequestEntryID + ")");
                    }
                }

                foreach (ClsKf_MateOutBillSub_K3 oKf_MateOutBillSub in DetailColl)
                {
                    if (oKf_MateOutBillSub.HRequestInterID != 0)
                    {
                        // Looks up the request line through the view after the link rows are
                        // written in oCn's open transaction.
                        oDs = oCn.RunProcReturn("select * from h_v_KF_K3MOSQ with (nolock) where hinterid=" + oKf_MateOutBillSub.HRequestInterID + " and hentryid=" + oKf_MateOutBillSub.HRequestEntryID, "Kf_MateOutRequestBillSub");
                        if (oDs.Tables[0].Rows.Count > 0)
                        {
                            // Fails when hmoqty exceeds hsqqty; for example 12 against 10 rolls
                            // back both connections, while a request line with no row in the view
                            // passes.
                            if (ClsPub.isDoule(oDs.Tables[0].Rows[0]["hmoqty"]) > ClsPub.isDoule(oDs.Tables[0].Rows[0]["hsqqty"]))
                            {
                                oCnK3.RollBack();
                                oCn.RollBack();
                                sReturn = "关联数量超出，id：" + oKf_MateOutBillSub.HRequestInterID;
                                return false;
                            }
                        }
                    }
                }
                
                sReturn = "新增单据成功！";
                // K3 commits first; oCn then commits its link rows.
                oCnK3.Commit();
                oCn.Commit();
                return true;
            }
            catch (Exception ex)
            {
                sReturn = ex.Message;
                oCnK3.RollBack();
                oCn.RollBack();
                return false;
            }
        }

        /// <summary>
        /// 复写
        /// </summary>
        /// <param name="lngBillKey"></param>
        /// <param name="sReturn"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public override bool ShowBill(long lngBillKey, ref string sReturn)
        {
            try
            {
                // Loads only the header here; the line rows are read separately further down.
                DataSet oDs = oCnK3.RunProcReturn("Select * from ICStockBill Where FInterID=" + lngBillKey, "ICStockBill");
                if (oDs.Tables[0].Rows.Count == 0)
                {
                    sReturn = "单据未找到！";
                    return false;
                }
                this.omodel.HInterID = ClsPub.isLong(oDs.Tables[0].Rows[0]["FInterID"].ToString());
                this.omodel.HBillNo = oDs.Tables[0].Rows[0]["FBillNo"].ToString().Trim();
                // Convert.ToDateTime on the text form throws when FDate is empty, which lands in
                // the catch and returns false.
                this.omodel.HDate = Convert.ToDateTime(oDs.Tables[0].Rows[0]["FDate"].ToString().Trim());
                this.omodel.HRemark = oDs.Tables[0].Rows[0]["FNote"].ToString().Trim();
                this.omodel.HDeptID = ClsPub.isLong(oDs.Tables[0].Rows[0]["FDeptID"].ToString());
                this.omodel.HEmpID = ClsPub.isLong(oDs.Tables[0].Rows[0]["FEmpID"].ToString());
                this.omodel.HManagerID = ClsPub.isLong(oDs.Tables[0].Rows[0]["FManagerID"].ToString());
                this.omodel.HSupID = ClsPub.isLong(oDs.Tables[0].Rows[0]["FSupplyID"].ToString());
                this.omodel.HSecManagerID = ClsPub.isLong(oDs.Tables[0].Rows[0]["FFManagerID"].ToString());
                // The header's warehouse comes from FDCStockID, while each line's warehouse comes
                // from the line's FSCStockID.
                this.omodel.HWHID = ClsPub.isLong(oDs.Tables[0].Rows[0]["FDCStockID"].ToString());
                this.omodel.HKeeperID = ClsPub.isLong(oDs.Tables[0].Rows[0]["FSManagerID"].ToString());
                this.omodel.HExplanation = ClsPub.isStrNull(oDs.Tables[0].Rows[0]["FExplanation"].ToString());
                // FROB goes into HRedBlueFlag, which the inserts write back to FROB.
                this.omodel.HRedBlueFlag = ClsPub.isLong(oDs.Tables[0].Rows[0]["FROB"].ToString());
                this.omodel.HSCWHID = ClsPub.isLong(oDs.Tables[0].Rows[0]["FSCStockID"].ToString());
                this.omodel.HUse = oDs.Tables[0].Rows[0]["FUse"].ToString().Trim();
                this.omodel.HAcctID = ClsPub.isLong(oDs.Tables[0].Rows[0]["FAcctID"].ToString());
                this.omodel.HPurposeID = ClsPub.isLong(oDs.Tables[0].Rows[0]["FPurposeID"].ToString());

                // FBillerID is turned back into a user name; if no user matches, HMaker keeps the
                // value it held before this call.
                DataSet oDs2 = oCnK3.RunProcReturn("select fname from t_User where fuserid=" + ClsPub.isLong(oDs.Tables[0].Rows[0]["FBillerID"]), "t_User");
                if (oDs2.Tables[0].Rows.Count > 0)
                {
                    omodel.HMaker = oDs2.Tables[0].Rows[0][0].ToString();
                }
                // A null FCheckDate becomes an empty string.
                omodel.HCheckDate = oDs.Tables[0].Rows[0]["FCheckDate"].ToString().Trim();
                DataSet oDs3;
                // A checker ID of 0 clears HChecker; a non-zero ID with no matching user leaves
                // HChecker as it was.
                if (ClsPub.isLong(oDs.Tables[0].Rows[0]["FCheckerID"]) != 0)
                {
                    oDs3 = oCnK3.RunProcReturn("select fname from t_User where fuserid=" + ClsPub.isLong(oDs.Tables[0].Rows[0]["FCheckerID"]), "t_User");
                    if (oDs3.Tables[0].Rows.Count > 0)
                    {
                        omodel.HChecker = oDs3.Tables[0].Rows[0][0].ToString();
                    }
                }
                else
                {
                    omodel.HChecker = "";
                }

                DataSet oDs4 = oCnK3.RunProcReturn("Select * from ICStockBillEntry Where FInterID=" + lngBillKey, "ICStockBillEntry");
                // Cleared before filling so loading a second bill does not append to the first
                // bill's lines.
                DetailColl.Clear();
                for (int i = 0; i < oDs4.Tables[0].Rows.Count; i++)
                {
                    ClsKf_MateOutBillSub_K3 oKf_MateOutBillSub = new ClsKf_MateOutBillSub_K3();
                    oKf_MateOutBillSub.HInterID = ClsPub.isLong(oDs4.Tables[0].Rows[i]["FInterID"].ToString());
                    oKf_MateOutBillSub.HEntryID = ClsPub.isLong(oDs4.Tables[0].Rows[i]["FEntryID"].ToString());
                    oKf_MateOutBillSub.HMaterID = ClsPub.isLong(oDs4.Tables[0].Rows[i]["FItemID"].ToString());
                    oKf_MateOutBillSub.HPropertyID = ClsPub.isLong(oDs4.Tables[0].Rows[i]["FAuxPropID"].ToString());
                    oKf_MateOutBillSub.HUnitID = ClsPub.isLong(oDs4.Tables[0].Rows[i]["FUnitID"].ToString());
                    oKf_MateOutBillSub.HSecUnitRate = ClsPub.isDoule(oDs4.Tables[0].Rows[i]["FSecCoefficient"].ToString());
                    // HWHID and HSCWHID are both set from FSCStockID, which is the column the
                    // inserts fill from HWHID.
                    oKf_MateOutBillSub.HWHID = ClsPub.isLong(oDs4.Tables[0].Rows[i]["FSCStockID"].ToString());
                    oKf_MateOutBillSub.HSCWHID = ClsPub.isLong(oDs4.Tables[0].Rows[i]["FSCStockID"].ToString());
                    oKf_MateOutBillSub.HRemark = oDs4.Tables[0].Rows[i]["FNote"].ToString().Trim();
                    oKf_MateOutBillSub.HQty = ClsPub.isDoule(oDs4.Tables[0].Rows[i]["FQty"].ToString());
                    oKf_MateOutBillSub.HQtyMust = ClsPub.isDoule(oDs4.Tables[0].Rows[i]["FQtyMust"].ToString());
                    oKf_MateOutBillSub.HPrice = ClsPub.isDoule(oDs4.Tables[0].Rows[i]["Fauxprice"].ToString());
                    oKf_MateOutBillSub.HMoney = ClsPub.isDoule(oDs4.Tables[0].Rows[i]["FAmount"].ToString());
                    oKf_MateOutBillSub.HBatchNo = oDs4.Tables[0].Rows[i]["FBatchNo"].ToString().Trim();
                    oKf_MateOutBillSub.HSourceInterID = ClsPub.isLong(oDs4.Tables[0].Rows[i]["FSourceInterId"].ToString());
                    oKf_MateOutBillSub.HSourceEntryID = ClsPub.isLong(oDs4.Tables[0].Rows[i]["FSourceEntryID"].ToString());
                    oKf_MateOutBillSub.HSourceBillType = oDs4.Tables[0].Rows[i]["FSourceTranType"].ToString().Trim();
                    oKf_MateOutBillSub.HSourceBillNo = oDs4.Tables[0].Rows[i]["FSourceBillNo"].ToString().Trim();
                    oKf_MateOutBillSub.HICMOInterID = ClsPub.isLong( oDs4.Tables[0].Rows[i]["FICMOInterID"].ToString());
                    oKf_MateOutBillSub.HICMOBillNo = oDs4.Tables[0].Rows[i]["FICMOBillNo"].ToString().Trim();
                    //添加单据到单据模型集合
                    this.DetailColl.Add(oKf_MateOutBillSub);
                }
                // A header with no line rows still returns true with an empty DetailColl.
                sReturn = "显示单据成功！";
                return true;
            }
            catch (Exception ex)
            {
                sReturn = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 判断单号重复
        /// </summary>
        /// <param name="sReturn">返回信息</param>
        /// <param name="sBillNo">单据编号</param>
        /// <param name="oBillStatus">状态标识：添加或修改</param>
        /// <param name="lngBillKey">单据索引</param>
        /// <returns>FALSE：单号未重复； TRUE：单号重复</returns>
        /// <remarks></remarks>
        public virtual bool IsExistBillNo(ref string sReturn, string sBillNo, ClsPub.Enum_BillStatus oBillStatus, long lngBillKey)
        {
            try
            {
                string sSqlString = "";
                // In add mode any row with this number and type counts as a duplicate; in edit
                // mode the bill's own row is excluded, so editing bill 100 without renaming it
                // finds no clash with FInterID 100.
                if (oBillStatus == ClsPub.Enum_BillStatus.eBillStatus_Add)
                {//增加
                    sSqlString = "Select FInterID from ICStockBill where FTranType='" + BillType + "' and FBillNo ='" + SqlText(sBillNo) + "'";
                }
                else
                {//修改
                    sSqlString = "Select FInterID from ICStockBill where FTranType='" + BillType + "' and FBillNo ='" + SqlText(sBillNo) + "' and FInterID<>" + lngBillKey;
                }
                // Only the row count matters; the returned FInterID values are not read.
                DataSet oDs = oCnK3.RunProcReturn(sSqlString, "ICStockBill");
                if (oDs.Tables[0].Rows.Count > 0)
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
            catch (Exception ex)
            {
                // On error this returns true, as a duplicate does, so an unchecked number is not
                // taken as free; sReturn carries the message.
                sReturn = ex.Message;
                return true;
            }
        }

        /// <summary>
        /// 删除单据
        /// </summary>
        /// <param name="lngBillKey">单据索引</param>
        /// <param name="sReturn">返回信息</param>
        /// <returns>TRUE:删除成功；FALSE：删除失败 </returns>
        /// <remarks></remarks>
        public virtual bool DeleteBill(long lngBillKey, ref string sReturn)
        {
            try
            {
                // The header and its entry rows are deleted, and on failure the exception is
                // thrown again after rollback. Between the two, the request lines the entries
                // point to are recounted without this bill.
                oCnK3.BeginTran();
                // The order is header delete, relation procedure, then line delete, so the
                // procedure runs while the line rows still exist.
                oCnK3.RunProc("Delete From  icstockbill where FInterID=" + lngBillKey);
                oCnK3.RunProc("EXEC h_p_Kf_MateOutBillRelationQty_K3 " + lngBillKey);
                oCnK3.RunProc("Delete From ICStockBillEntry where FInterID=" + lngBillKey);
                sReturn = "删除单据成功！";
                oCnK3.Commit();
                return true;
            }
            catch (Exception ex)
            {
                sReturn = ex.Message;
                oCnK3.RollBack();
                // Unlike the other methods, a failure here reaches the caller as an exception
                // after rollback, with sReturn already holding its message.
                throw ex;
            }
        }
        /// <summary>
        /// The body is empty, so a call changes nothing and leaves sReturn as passed in.
        /// </summary>
        public override void DeleteRelation(ref string sReturn,long lngBillKey)
        {
        }
    }
}
