/*
 * Builds the text of SQL INSERT statements that write bill headers into ICStockBill or ICMO and
 * bill lines into ICStockBillEntry, for four kinds of bill. Each builder takes a model object and
 * a version string: "12.2" and "12.1" pick between two fixed column lists, and any other value
 * returns an empty string. Text fields are quoted and passed through Fun_SqlStr, while IDs,
 * quantities and amounts are concatenated bare. Nothing is executed here. A header and its entry
 * rows are tied only by the FInterID value each one carries, so the caller has to give both models
 * the same HInterID.
 */
using System;
namespace DAL
{
    /// <summary>
    /// 单据编辑业务
    /// </summary>
    public class K3_BaseFun
    {

        /// <summary>
        /// Turns any value into text for use between single quotes in the generated SQL. A null
        /// value becomes an empty string; any other value goes through ToString and each single
        /// quote is doubled. For example, O'Neil becomes O''Neil, so the quote inside the value
        /// does not end the literal. Callers add the surrounding quotes themselves.
        /// </summary>
        private static string Fun_SqlStr(object value)
        {
            // The null check runs before ToString, so a null value yields '' rather than an
            // exception. As a result, null and empty values both produce an empty literal, never
            // SQL NULL.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        #region 采购入库

        /// <summary>
        /// Builds the ICStockBill header insert for a purchase receipt. HBillType goes quoted into
        /// FTranType, HRedBlueFlag into FROB, HSecManagerID into FFManagerID and HKeeperID into
        /// FSManagerID. FCheckDate and all twelve multi-level check columns are written as null,
        /// and FCancellation and FStatus as 0.
        /// </summary>
        public static string Fun_GetAddBillMainSQL_POStockIn(Model.ClsKf_POStockInBillMain_K3 omodel, string VNum)
        {
            // Stays empty when VNum matches neither case, so the caller gets "" back rather than
            // an exception.
            string SQl = "";

            // String switch with exact matches only: "12.2" and "12.1" are recognised, while
            // inputs such as "12.2 " or "12.20" fall through and leave the result empty.
            switch (VNum)
            {
                // The 12.2 column list has 40 columns, ending at FCussentAcctID.
                case "12.2"://12.2版本
                    // The value list must stay in step with the column list, 40 values for 40
                    // columns, so any added column needs its value at the same position. Fdate is
                    // written as HDate.ToShortDateString(), whose text follows the current
                    // culture's short date pattern and drops the time part, and the database has
                    // to parse that text.
                    SQl = "Insert Into ICStockBill (FInterID,FBillNo,FBrNo,FTranType,FCancellation,FStatus,FUpStockWhenSave,FVchInterID,FROB,FHookStatus"
                            + ",Fdate,FSupplyID,FCheckDate,FFManagerID,FSManagerID,FBillerID,FPOStyle,FMultiCheckLevel1"
                            + ",FMultiCheckDate1,FMultiCheckLevel2,FMultiCheckDate2,FMultiCheckLevel3,FMultiCheckDate3,FMultiCheckLevel4,FMultiCheckDate4,FMultiCheckLevel5,FMultiCheckDate5,FMultiCheckLevel6"
                            + ",FMultiCheckDate6,FPOOrdBillNo,FRelateBrID,FOrgBillInterID,FSelTranType,FBrID,FExplanation,FDeptID,FManagerID,FEmpID,FCussentAcctID) "
                            + " values(" + omodel.HInterID + ",'" + Fun_SqlStr(omodel.HBillNo) + "','0','" + Fun_SqlStr(omodel.HBillType) + "',0,0,0,0"
                            + "," + omodel.HRedBlueFlag + ",0,'" + omodel.HDate.ToShortDateString() + "'," + omodel.HSupID + ",null," + omodel.HSecManagerID + "," + omodel.HKeeperID + "," + omodel.HBillerID
                            + "," + omodel.HPOStyle + ",null,null,null,null,null,null,null,null,null,null"
                            + ",null,null,'',0,0,0,0,'" + Fun_SqlStr(omodel.HExplanation) + "'," + omodel.HDeptID + "," + omodel.HManagerID + "," + omodel.HEmpID + "," + omodel.HCussentAcctID + ") ";
                    break;
                // Holds the same 40 values as 12.2, followed by FManageType 0, FSettleDate set to
                // the bill date a second time, and FPrintCount 0, giving 43 columns.
                case "12.1"://12.1版本
                    SQl = "Insert Into ICStockBill (FInterID,FBillNo,FBrNo,FTranType,FCancellation,FStatus,FUpStockWhenSave,FVchInterID,FROB,FHookStatus"
                            + ",Fdate,FSupplyID,FCheckDate,FFManagerID,FSManagerID,FBillerID,FPOStyle,FMultiCheckLevel1"
                            + ",FMultiCheckDate1,FMultiCheckLevel2,FMultiCheckDate2,FMultiCheckLevel3,FMultiCheckDate3,FMultiCheckLevel4,FMultiCheckDate4,FMultiCheckLevel5,FMultiCheckDate5,FMultiCheckLevel6"
                            + ",FMultiCheckDate6,FPOOrdBillNo,FRelateBrID,FOrgBillInterID,FSelTranType,FBrID,FExplanation,FDeptID,FManagerID,FEmpID,FCussentAcctID,FManageType,FSettleDate,FPrintCount) "
                            + " values(" + omodel.HInterID + ",'" + Fun_SqlStr(omodel.HBillNo) + "','0','" + Fun_SqlStr(omodel.HBillType) + "',0,0,0,0"
                            + "," + omodel.HRedBlueFlag + ",0,'" + omodel.HDate.ToShortDateString() + "'," + omodel.HSupID + ",null," + omodel.HSecManagerID + "," + omodel.HKeeperID + "," + omodel.HBillerID
                            + "," + omodel.HPOStyle + ",null,null,null,null,null,null,null,null,null,null"
                            + ",null,null,'',0,0,0,0,'" + Fun_SqlStr(omodel.HExplanation) + "'," + omodel.HDeptID + "," + omodel.HManagerID + "," + omodel.HEmpID + "," + omodel.HCussentAcctID + ",0,'" + omodel.HDate.ToShortDateString() + "',0) ";

                    break;
            }

            // Only the statement text is produced, and an empty result is what a caller sees for
            // an unsupported version.
            return SQl;

        }

        /// <summary>
        /// Builds one ICStockBillEntry insert for a purchase receipt line. HQtyMust fills both
        /// FQtyMust and FAuxQtyMust, while HQty goes to FQty and HAuxQty to Fauxqty. HWHID and
        /// HSPID fill FDCStockID and FDCSPID. The HSource* fields fill the FSource* columns and the
        /// HPOOrder* fields fill FOrderBillNo, FOrderInterID and FOrderEntryID. The contract, hook
        /// and invoice columns are written as 0 or ''.
        /// </summary>
        public static string Fun_GetAddBillSubSQL_POStockIn(Model.ClsKf_POStockInBillSub_K3 oSub, string VNum)
        {

            string SQLsub = "";

            switch (VNum)
            {
                case "12.2"://12.2版本
                    // The three values '0','','' after the two IDs fill FBrNo, FMapNumber and
                    // FMapName. HSourceBillType is written quoted, as text, into FSourceTranType.
                    // FKFDate and FPeriodDate are null and FKFPeriod is 0.
                    SQLsub = "Insert into ICStockBillEntry  (FInterID,FEntryID,FBrNo,FMapNumber,FMapName"
                                                              + ",FItemID,FAuxPropID,FBatchNo,FQtyMust,FQty,FUnitID,FAuxQtyMust,Fauxqty"
                                                              + ",FSecCoefficient,FSecQty,FAuxPlanPrice,FPlanAmount,Fauxprice,Famount"
                                                              + ",Fnote,FKFDate,FKFPeriod,FPeriodDate,FDCStockID"
                                                              + ",FDCSPID,FOrgBillEntryID,FSNListID,FSourceBillNo"
                                                              + ",FSourceTranType,FSourceInterId,FSourceEntryID,FContractBillNo"
                                                              + ",FContractInterID,FContractEntryID,FOrderBillNo"
                                                              + ",FOrderInterID,FOrderEntryID,FAllHookQTY,FAllHookAmount,"
                                                              + "FCurrentHookQTY,FCurrentHookAmount,FAuxQtyInvoice,FQtyInvoice) values("
                                                              + oSub.HInterID + "," + oSub.HEntryID + ",'0','','',"
                                                              + oSub.HMaterID + "," + oSub.HPropertyID + ",'" + Fun_SqlStr(oSub.HBatchNo.ToString()) + "'," + oSub.HQtyMust + "," + oSub.HQty + "," + oSub.HUnitID
                                                              + "," + oSub.HQtyMust + "," + oSub.HAuxQty + ",0,0,0,0," + oSub.HPrice + "," + oSub.HMoney + ",'" + Fun_SqlStr(oSub.HRemark)
                                                              + "',null,0,null," + oSub.HWHID + "," + oSub.HSPID + ",0"
                                                              + ",0,'" + Fun_SqlStr(oSub.HSourceBillNo) + "','" + Fun_SqlStr(oSub.HSourceBillType) + "'," + oSub.HSourceInterID + "," + oSub.HSourceEntryID + ",'',0,0,'"
                                                              + Fun_SqlStr(oSub.HPOOrderBillNo) + "'," + oSub.HPOOrderInterID + "," + oSub.HPOOrderEntryID + ",0,0,0,0"
                                                              + ",0,0)";
                    break;
                case "12.1":
                    // Holds the same values as 12.2, followed by three trailing ones:
                    // FSecInvoiceQty 0, FPlanMode as the constant 14036, and FMTONo ''. The same
                    // constant and empty FMTONo appear in every 12.1 entry builder and in the 12.1
                    // production order header.
                    SQLsub = "Insert into ICStockBillEntry  (FInterID,FEntryID,FBrNo,FMapNumber,FMapName"
                                                            + ",FItemID,FAuxPropID,FBatchNo,FQtyMust,FQty,FUnitID,FAuxQtyMust,Fauxqty"
                                                            + ",FSecCoefficient,FSecQty,FAuxPlanPrice,FPlanAmount,Fauxprice,Famount"
                                                            + ",Fnote,FKFDate,FKFPeriod,FPeriodDate,FDCStockID"
                                                            + ",FDCSPID,FOrgBillEntryID,FSNListID,FSourceBillNo"
                                                            + ",FSourceTranType,FSourceInterId,FSourceEntryID,FContractBillNo"
                                                            + ",FContractInterID,FContractEntryID,FOrderBillNo"
                                                            + ",FOrderInterID,FOrderEntryID,FAllHookQTY,FAllHookAmount,"
                                                            + "FCurrentHookQTY,FCurrentHookAmount,FAuxQtyInvoice,FQtyInvoice,FSecInvoiceQty,FPlanMode,FMTONo) values("
                                                                + oSub.HInterID + "," + oSub.HEntryID + ",'0','','',"
                                                                + oSub.HMaterID + "," + oSub.HPropertyID + ",'" + Fun_SqlStr(oSub.HBatchNo.ToString()) + "'," + oSub.HQtyMust + "," + oSub.HQty + "," + oSub.HUnitID
                                                                + "," + oSub.HQtyMust + "," + oSub.HAuxQty + ",0,0,0,0," + oSub.HPrice + "," + oSub.HMoney + ",'" + Fun_SqlStr(oSub.HRemark)
                                                                + "',null,0,null," + oSub.HWHID + "," + oSub.HSPID + ",0"
                                                                + ",0,'" + Fun_SqlStr(oSub.HSourceBillNo) + "','" + Fun_SqlStr(oSub.HSourceBillType) + "'," + oSub.HSourceInterID + "," + oSub.HSourceEntryID + ",'',0,0,'"
                                                                + Fun_SqlStr(oSub.HPOOrderBillNo) + "'," + oSub.HPOOrderInterID + "," + oSub.HPOOrderEntryID + ",0,0,0,0"
                                                                + ",0,0,0,14036,'')";
                    break;
            }

            return SQLsub;

        }



        #endregion


        #region 其他入库

        /// <summary>
        /// Builds the ICStockBill header for an other-receipt bill. Unlike the purchase header,
        /// HBillType is written unquoted into FTranType, FROB is fixed at 1 instead of coming from
        /// the model, and FBillTypeID is 0. HRemark is stored in FNote and HExplanation in
        /// FExplanation. HFManagerID and HSManagerID map straight to FFManagerID and FSManagerID.
        /// </summary>
        public static string Fun_GetAddBillMainSQL_OtherIn(Model.ClsKf_OtherInBillMain_K3 omodel, string VNum)
        {
            string SQl = "";

            switch (VNum)
            {
                case "12.2"://12.2版本
                    // Because HBillType is placed without quotes, its text lands in the statement
                    // as-is and must read as a number for the statement to parse. FVchInterID sits
                    // between FMultiCheckDate5 and FMultiCheckDate6 in the column list, and its 0
                    // sits at the same position in the values.
                    SQl = "INSERT INTO ICStockBill"
                                + "(FInterID,FBillNo,FBrNo,FTranType,FCancellation,FStatus"
                                + ",FUpStockWhenSave,FROB,FHookStatus,Fdate,FSupplyID"
                                + ",FCheckDate,FFManagerID,FSManagerID,FBillerID,FDeptID"
                                + ",FBillTypeID,FMultiCheckDate1,FMultiCheckDate2,FMultiCheckDate3,FMultiCheckDate4"
                                + ",FMultiCheckDate5,FVchInterID,FMultiCheckDate6,FPOOrdBillNo,FRelateBrID"
                                + ",FSelTranType,FBrID,FManagerID,FEmpID,FExplanation,FNote"
                                + ")"
                                + " VALUES "
                                + "(" + omodel.HInterID + ",'" + Fun_SqlStr(omodel.HBillNo) + "','0',"
                                + omodel.HBillType + ",0,0,0,1,0,'" + omodel.HDate.ToShortDateString() + "',"
                                + omodel.HSupplyID + ",Null," + omodel.HFManagerID + "," + omodel.HSManagerID + "," + omodel.HBillerID + ","
                                + omodel.HDeptID + ",0,Null,Null,Null,Null"
                                + ",Null,0,Null,'',0,"
                                + "0,0," + omodel.HManagerID + "," + omodel.HEmpID + ",'"
                                + Fun_SqlStr(omodel.HExplanation) + "','" + Fun_SqlStr(omodel.HRemark) + "'"
                                + ") ";
                    break;
                case "12.1"://12.1版本
                    // Matches the 12.2 text except for FManageType, which is appended after FNote
                    // with the value 0.
                    SQl = "INSERT INTO ICStockBill"
                                + "(FInterID,FBillNo,FBrNo,FTranType,FCancellation,FStatus"
                                + ",FUpStockWhenSave,FROB,FHookStatus,Fdate,FSupplyID"
                                + ",FCheckDate,FFManagerID,FSManagerID,FBillerID,FDeptID"
                                + ",FBillTypeID,FMultiCheckDate1,FMultiCheckDate2,FMultiCheckDate3,FMultiCheckDate4"
                                + ",FMultiCheckDate5,FVchInterID,FMultiCheckDate6,FPOOrdBillNo,FRelateBrID"
                                + ",FSelTranType,FBrID,FManagerID,FEmpID,FExplanation,FNote,FManageType"
                                + ")"
                                + " VALUES "
                                + "(" + omodel.HInterID + ",'" + Fun_SqlStr(omodel.HBillNo) + "','0',"
                                + omodel.HBillType + ",0,0,0,1,0,'" + omodel.HDate.ToShortDateString() + "',"
                                + omodel.HSupplyID + ",Null," + omodel.HFManagerID + "," + omodel.HSManagerID + "," + omodel.HBillerID + ","
                                + omodel.HDeptID + ",0,Null,Null,Null,Null"
                                + ",Null,0,Null,'',0,"
                                + "0,0," + omodel.HManagerID + "," + omodel.HEmpID + ",'"
                                + Fun_SqlStr(omodel.HExplanation) + "','" + Fun_SqlStr(omodel.HRemark) + "',0"
                                + ") ";
                    break;
            }

            return SQl;
        }

        /// <summary>
        /// Builds an ICStockBillEntry insert for an other-receipt line. Quantities and prices come
        /// straight from the model fields with matching names (HAuxQtyMust, HAuxqty, HAuxPlanPrice,
        /// HAuxprice, HAmount), but FPlanAmount is always 0. Every source and order link column is
        /// fixed at 0 or '', so these rows carry no reference to another bill. HDCStockID and
        /// HDCSPID fill FDCStockID and FDCSPID.
        /// </summary>
        public static string Fun_GetAddBillSubSQL_OtherIn(Model.ClsKf_OtherInBillSub_K3 oSub, string VNum)
        {
            string SQLsub = "";


            switch (VNum)
            {
                case "12.2"://12.2版本
                    // HBatchNo is handed to Fun_SqlStr directly, so a null batch number becomes an
                    // empty literal. The three zeros and the '' after FDCSPID fill FSNListID and
                    // the FSource* columns, and the trailing '',0,0 fill the FOrder* columns.
                    SQLsub = "INSERT INTO ICStockBillEntry "
                                          + "(FInterID,FEntryID,FBrNo,FMapNumber,FMapName"
                                          + ",FItemID,FAuxPropID,FBatchNo,FQtyMust,FQty"
                                          + ",FUnitID,FAuxQtyMust,Fauxqty,FSecCoefficient,FSecQty"
                                          + ",FAuxPlanPrice,FPlanAmount,Fauxprice,Famount,Fnote"
                                          + ",FKFDate,FKFPeriod,FPeriodDate,FDCStockID,FDCSPID"
                                          + ",FSNListID,FSourceBillNo,FSourceTranType,FSourceInterId,FSourceEntryID"
                                          + ",FOrderBillNo,FOrderInterID,FOrderEntryID"
                                          + ")"
                                          + "VALUES "
                                          + "(" + oSub.HInterID + "," + oSub.HEntryID + ",'0','',"
                                          + "'',"
                                          + oSub.HMaterID + "," + oSub.HPropertyID + ",'" + Fun_SqlStr(oSub.HBatchNo) + "'," + oSub.HQtyMust + "," + oSub.HQty + ","
                                          + oSub.HUnitID + "," + oSub.HAuxQtyMust + "," + oSub.HAuxqty + ",0,0,"
                                          + oSub.HAuxPlanPrice + ",0," + oSub.HAuxprice + "," + oSub.HAmount + ",'"
                                          + Fun_SqlStr(oSub.HRemark) + "',Null,0,Null," + oSub.HDCStockID + "," + oSub.HDCSPID
                                          + ",0,'',0,0,0"
                                          + ",'',0,0"
                                          + ")";
                    break;
                case "12.1":
                    // Holds the same values as 12.2, followed by FPlanMode 14036, FMTONo '' and
                    // FCostPercentage 0.
                    SQLsub = "INSERT INTO ICStockBillEntry "
                                          + "(FInterID,FEntryID,FBrNo,FMapNumber,FMapName"
                                          + ",FItemID,FAuxPropID,FBatchNo,FQtyMust,FQty"
                                          + ",FUnitID,FAuxQtyMust,Fauxqty,FSecCoefficient,FSecQty"
                                          + ",FAuxPlanPrice,FPlanAmount,Fauxprice,Famount,Fnote"
                                          + ",FKFDate,FKFPeriod,FPeriodDate,FDCStockID,FDCSPID"
                                          + ",FSNListID,FSourceBillNo,FSourceTranType,FSourceInterId,FSourceEntryID"
                                          + ",FOrderBillNo,FOrderInterID,FOrderEntryID,FPlanMode,FMTONo,FCostPercentage"
                                          + ")"
                                          + "VALUES "
                                          + "(" + oSub.HInterID + "," + oSub.HEntryID + ",'0','',"
                                          + "'',"
                                          + oSub.HMaterID + "," + oSub.HPropertyID + ",'" + Fun_SqlStr(oSub.HBatchNo) + "'," + oSub.HQtyMust + "," + oSub.HQty + ","
                                          + oSub.HUnitID + "," + oSub.HAuxQtyMust + "," + oSub.HAuxqty + ",0,0,"
                                          + oSub.HAuxPlanPrice + ",0," + oSub.HAuxprice + "," + oSub.HAmount + ",'"
                                          + Fun_SqlStr(oSub.HRemark) + "',Null,0,Null," + oSub.HDCStockID + "," + oSub.HDCSPID
                                          + ",0,'',0,0,0"
                                          + ",'',0,0,14036,'',0"
                                          + ")";
                    break;
            }
            return SQLsub;
        }
        #endregion


        #region 调拨出库

        /// <summary>
        /// Builds the ICStockBill header for a stock transfer. This header writes no FSupplyID,
        /// FManagerID or FExplanation columns. FRefType is the constant 12561, and FCheckDate and
        /// the six multi-check dates are null. As in the purchase header, HSecManagerID goes to
        /// FFManagerID and HKeeperID to FSManagerID, and HDate is formatted with ToShortDateString.
        /// </summary>
        public static string Fun_GetAddBillMainSQL_MoveStock(Model.ClsKf_MoveStockBillMain_K3 omodel, string VNum)
        {
            string SQl = "";


            switch (VNum)
            {
                case "12.2"://12.2版本
                    // This text is identical to the 12.1 branch below, so a change made in one
                    // branch has to be copied to the other or the two versions will produce
                    // different headers.
                    SQl = "Insert Into ICStockBill (FInterID,FBillNo,FBrNo,FTranType,FCancellation "
                         + ",FStatus,FUpStockWhenSave,FHookStatus,Fdate,FCheckDate "
                         + ",FFManagerID,FSManagerID,FBillerID,FMultiCheckDate1,FMultiCheckDate2 "
                         + ",FMultiCheckDate3,FMultiCheckDate4,FMultiCheckDate5,FMultiCheckDate6 "
                         + ",FSelTranType,FBrID,FDeptID,FEmpID,FRefType)  values("
                         + omodel.HInterID + ",'" + Fun_SqlStr(omodel.HBillNo) + "','0'," + omodel.HBillType + ",0"
                         + ",0,0,0,'" + omodel.HDate.ToShortDateString() + "',null"
                         + "," + omodel.HSecManagerID + "," + omodel.HKeeperID + "," + omodel.HBillerID + ",null,null,null,null,null,null"
                         + ",0,0," + omodel.HDeptID + "," + omodel.HEmpID + ",12561) ";
                    break;
                case "12.1"://12.1版本
                    // Same statement as the 12.2 branch, character for character.
                    SQl = "Insert Into ICStockBill (FInterID,FBillNo,FBrNo,FTranType,FCancellation "
                        + ",FStatus,FUpStockWhenSave,FHookStatus,Fdate,FCheckDate "
                        + ",FFManagerID,FSManagerID,FBillerID,FMultiCheckDate1,FMultiCheckDate2 "
                        + ",FMultiCheckDate3,FMultiCheckDate4,FMultiCheckDate5,FMultiCheckDate6 "
                        + ",FSelTranType,FBrID,FDeptID,FEmpID,FRefType)  values("
                        + omodel.HInterID + ",'" + Fun_SqlStr(omodel.HBillNo) + "','0'," + omodel.HBillType + ",0"
                        + ",0,0,0,'" + omodel.HDate.ToShortDateString() + "',null"
                        + "," + omodel.HSecManagerID + "," + omodel.HKeeperID + "," + omodel.HBillerID + ",null,null,null,null,null,null"
                        + ",0,0," + omodel.HDeptID + "," + omodel.HEmpID + ",12561) ";
                    break;
            }

            return SQl;
        }

        /// <summary>
        /// Builds an ICStockBillEntry insert for a transfer line, which records both ends of the
        /// move: HSCWHID and HSCSPID go to FSCStockID and FSCSPID, and HWHID and HSPID go to
        /// FDCStockID and FDCSPID. HQty fills both FQty and Fauxqty, so no separate auxiliary
        /// quantity is kept. FAuxPriceRef and FAmtRef are 0. The source bill fields are copied from
        /// the model, while the ICMO and order link columns are left blank.
        /// </summary>
        public static string Fun_GetAddBillSubSQL_MoveStock(Model.ClsKf_MoveStockBillSub_K3 oSub, string VNum)
        {
            string SQLsub = "";


            switch (VNum)
            {
                case "12.2"://12.2版本
                    // This column list has no FMapNumber, FMapName or FQtyMust, so the third
                    // value, '0', is FBrNo and the fourth is HMaterID. The closing "',0,0" ends an
                    // empty FOrderBillNo literal opened on the line before and then writes 0 for
                    // FOrderInterID and FOrderEntryID.
                    SQLsub = "Insert into ICStockBillEntry  (FInterID,FEntryID,FBrNo"
                                                              + ",FItemID,FAuxPropID ,FBatchNo,FQty,FUnitID,Fauxqty,FSecCoefficient,FSecQty"
                                                              + ",FAuxPlanPrice,FPlanAmount,Fauxprice,Famount,FAuxPriceRef,FAmtRef,Fnote"
                                                              + ",FKFDate,FKFPeriod,FPeriodDate,FSCStockID,FSCSPID"
                                                              + ",FDCStockID,FDCSPID,FSNListID,FSourceBillNo"
                                                              + ",FSourceTranType,FSourceInterId,FSourceEntryID,FICMOBillNo"
                                                              + ",FICMOInterID,FPPBomEntryID,FOrderBillNo"
                                                              + ",FOrderInterID,FOrderEntryID) values("
                                                              + oSub.HInterID + "," + oSub.HEntryID + ",'0',"
                                                              + oSub.HMaterID + "," + oSub.HPropertyID + ",'" + Fun_SqlStr(oSub.HBatchNo.ToString()) + "'," + oSub.HQty + "," + oSub.HUnitID
                                                              + "," + oSub.HQty + ",0,0,0,0," + oSub.HPrice + "," + oSub.HMoney + ",0,0,'" + Fun_SqlStr(oSub.HRemark)
                                                              + "',null,0,null," + oSub.HSCWHID + "," + oSub.HSCSPID + "," + oSub.HWHID + "," + oSub.HSPID + ",0"
                                                              + ",'" + Fun_SqlStr(oSub.HSourceBillNo) + "','" + Fun_SqlStr(oSub.HSourceBillType) + "'," + oSub.HSourceInterID + "," + oSub.HSourceEntryID + ",'',0,0,'"
                                                              + "',0,0)";
                    break;
                case "12.1":
                    // Holds the same values as 12.2, followed by FPlanMode 14036 and FMTONo ''.
                    SQLsub = "Insert into ICStockBillEntry  (FInterID,FEntryID,FBrNo"
                                                            + ",FItemID,FAuxPropID ,FBatchNo,FQty,FUnitID,Fauxqty,FSecCoefficient,FSecQty"
                                                            + ",FAuxPlanPrice,FPlanAmount,Fauxprice,Famount,FAuxPriceRef,FAmtRef,Fnote"
                                                            + ",FKFDate,FKFPeriod,FPeriodDate,FSCStockID,FSCSPID"
                                                            + ",FDCStockID,FDCSPID,FSNListID,FSourceBillNo"
                                                            + ",FSourceTranType,FSourceInterId,FSourceEntryID,FICMOBillNo"
                                                            + ",FICMOInterID,FPPBomEntryID,FOrderBillNo"
                                                            + ",FOrderInterID,FOrderEntryID,FPlanMode,FMTONo) values("
                                                                + oSub.HInterID + "," + oSub.HEntryID + ",'0',"
                                                                + oSub.HMaterID + "," + oSub.HPropertyID + ",'" + Fun_SqlStr(oSub.HBatchNo.ToString()) + "'," + oSub.HQty + "," + oSub.HUnitID
                                                                + "," + oSub.HQty + ",0,0,0,0," + oSub.HPrice + "," + oSub.HMoney + ",0,0,'" + Fun_SqlStr(oSub.HRemark)
                                                                + "',null,0,null," + oSub.HSCWHID + "," + oSub.HSCSPID + "," + oSub.HWHID + "," + oSub.HSPID + ",0"
                                                                + ",'" + Fun_SqlStr(oSub.HSourceBillNo) + "','" + Fun_SqlStr(oSub.HSourceBillType) + "'," + oSub.HSourceInterID + "," + oSub.HSourceEntryID + ",'',0,0,'"
                                                                + "',0,0,14036,'')";
                    break;
            }


            return SQLsub;
        }


        #endregion

        #region 生产任务单

        /// <summary>
        /// Builds the ICMO insert for a production order. The bill date goes to FCheckDate, which
        /// ShowBill reads back as the date; HPlanQty fills both FQty and Fauxqty. An unrecognised
        /// VNum gives an empty string.
        /// </summary>
        public static string Fun_GetAddBillMainSQL_ICMO(Model.ClsSc_ICMOBillMain_K3 omodel, string VNum)
        {
            string SQl = "";

            switch (VNum)
            {
                case "12.2"://12.2版本
                    // HSeOrderInterID and HSeOrderEntryID go to FOrderInterID and FSourceEntryID.
                    // HDeptID goes to FWorkShop, HBomID to FBomInterID and HRoutingInterID to
                    // FRoutingID. HStockType is stored as quoted text in FHeadSelfJ0187.
                    // HPlanBeginDate and HPlanEndDate become FPlanCommitDate and FPlanFinishDate
                    // through ToShortDateString, so only the date part, in the current culture's
                    // format, reaches the SQL. FStatus is written as 0.
                    SQl = "Insert Into ICMO (FInterID,FBillNo,FBrNo,FTranType,FStatus,FCheckDate,FNote,FGMPBatchNo"
                        + ",FOrderInterID,FSourceEntryID,FCustID,FWorkShop,FItemID,FUnitID,FBomInterID,FRoutingID"
                        + ",FQty,Fauxqty,FHeadSelfJ0187,FPlanCommitDate,FPlanFinishDate,FBillerID) values("
                        + omodel.HInterID + ",'" + Fun_SqlStr(omodel.HBillNo) + "','0'," + omodel.HBillType + ",0,'" + omodel.HDate.ToShortDateString() + "','" + Fun_SqlStr(omodel.HRemark) + "','" + Fun_SqlStr(omodel.HBatchNo) + "'"
                        + "," + omodel.HSeOrderInterID + "," + omodel.HSeOrderEntryID + "," + omodel.HCusID + "," + omodel.HDeptID + "," + omodel.HMaterID + "," + omodel.HUnitID + "," + omodel.HBomID + "," + omodel.HRoutingInterID
                        + "," + omodel.HPlanQty + "," + omodel.HPlanQty + ",'" + Fun_SqlStr(omodel.HStockType) + "','" + omodel.HPlanBeginDate.ToShortDateString() + "','" + omodel.HPlanEndDate.ToShortDateString() + "'," + omodel.HBillerID + ") ";
                    break;
                case "12.1"://12.1版本
                    // Holds the same 22 values as 12.2, followed by FPlanMode 14036 and FMTONo ''.
                    SQl = "Insert Into ICMO (FInterID,FBillNo,FBrNo,FTranType,FStatus,FCheckDate,FNote,FGMPBatchNo"
                        + ",FOrderInterID,FSourceEntryID,FCustID,FWorkShop,FItemID,FUnitID,FBomInterID,FRoutingID"
                        + ",FQty,Fauxqty,FHeadSelfJ0187,FPlanCommitDate,FPlanFinishDate,FBillerID,FPlanMode,FMTONo) values("
                        + omodel.HInterID + ",'" + Fun_SqlStr(omodel.HBillNo) + "','0'," + omodel.HBillType + ",0,'" + omodel.HDate.ToShortDateString() + "','" + Fun_SqlStr(omodel.HRemark) + "','" + Fun_SqlStr(omodel.HBatchNo) + "'"
                        + "," + omodel.HSeOrderInterID + "," + omodel.HSeOrderEntryID + "," + omodel.HCusID + "," + omodel.HDeptID + "," + omodel.HMaterID + "," + omodel.HUnitID + "," + omodel.HBomID + "," + omodel.HRoutingInterID
                        + "," + omodel.HPlanQty + "," + omodel.HPlanQty + ",'" + Fun_SqlStr(omodel.HStockType) + "','" + omodel.HPlanBeginDate.ToShortDateString() + "','" + omodel.HPlanEndDate.ToShortDateString() + "'," + omodel.HBillerID + ",14036,'') ";
                    break;
            }

            return SQl;
        }

        #endregion

    }
}
