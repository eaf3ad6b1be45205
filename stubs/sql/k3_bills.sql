-- Stand-in for the K3 package's bill tables and numbering (K3 can't be had here): only the columns that the program's K3 bills write or read, made from that code.
USE k3;

-- 出入库单表头
CREATE OR REPLACE TABLE ICStockBill (
  FInterID int NOT NULL PRIMARY KEY,
  FBillNo varchar(255) NOT NULL DEFAULT '',
  FBrNo varchar(10), FTranType int NOT NULL DEFAULT 0, FCancellation tinyint(1), FStatus int,
  FUpStockWhenSave tinyint(1), FVchInterID int, FROB int NOT NULL DEFAULT 1, FHookStatus int,
  Fdate datetime, FSupplyID int, FCheckDate datetime, FCheckerID int NOT NULL DEFAULT 0,
  FFManagerID int, FSManagerID int, FBillerID int, FPOStyle int, FPOOrdBillNo varchar(255),
  FMultiCheckLevel1 int, FMultiCheckLevel2 int, FMultiCheckLevel3 int, FMultiCheckLevel4 int, FMultiCheckLevel5 int, FMultiCheckLevel6 int,
  FMultiCheckDate1 datetime, FMultiCheckDate2 datetime, FMultiCheckDate3 datetime, FMultiCheckDate4 datetime, FMultiCheckDate5 datetime, FMultiCheckDate6 datetime,
  FRelateBrID int, FOrgBillInterID int, FSelTranType int, FBrID int, FExplanation varchar(255), FNote varchar(255),
  FDeptID int, FManagerID int, FEmpID int, FCussentAcctID int, FManageType int, FSettleDate datetime, FPrintCount int,
  FBillTypeID int, FRefType int, FUse varchar(255), FAcctID int, FPurposeID int, FWBINTERID int, FBackFlushed int,
  FSaleStyle int, FDCStockID int, FSCStockID int, FMarketingStyle int, FFetchAdd varchar(255), FVIPCardID int, FVIPScore decimal(28,10),
  FHolisticDiscountRate decimal(28,10), FPOSName varchar(255), FWorkShiftId int, FLSSrcInterID int,
  FConfirmDate datetime, FConfirmer int, FConfirmMem varchar(255), FPayCondition int, FConsignee int,
  FUUID varchar(40)
);

-- 出入库单分录
CREATE OR REPLACE TABLE ICStockBillEntry (
  FInterID int NOT NULL, FEntryID int NOT NULL,
  FBrNo varchar(10), FMapNumber varchar(255), FMapName varchar(255), FItemID int, FAuxPropID int, FBatchNo varchar(255),
  FQtyMust decimal(28,10), FQty decimal(28,10), FUnitID int, FAuxQtyMust decimal(28,10), Fauxqty decimal(28,10),
  FSecCoefficient decimal(28,10), FSecQty decimal(28,10), FAuxPlanPrice decimal(28,10), FPlanAmount decimal(28,10),
  Fauxprice decimal(28,10), Famount decimal(28,10), FAuxPriceRef decimal(28,10), FAmtRef decimal(28,10), Fnote varchar(255),
  FKFDate datetime, FKFPeriod int, FPeriodDate datetime, FDCStockID int, FDCSPID int, FSCStockID int, FSCSPID int,
  FOrgBillEntryID int, FSNListID int, FSourceBillNo varchar(255), FSourceTranType varchar(20), FSourceInterId int, FSourceEntryID int,
  FContractBillNo varchar(255), FContractInterID int, FContractEntryID int, FOrderBillNo varchar(255), FOrderInterID int, FOrderEntryID int,
  FAllHookQTY decimal(28,10), FAllHookAmount decimal(28,10), FCurrentHookQTY decimal(28,10), FCurrentHookAmount decimal(28,10),
  FAuxQtyInvoice decimal(28,10), FQtyInvoice decimal(28,10), FSecInvoiceQty decimal(28,10), FPlanMode int, FMTONo varchar(255),
  FCostPercentage decimal(28,10), FReProduceType int, FCostOBJID int, FCostObjGroupID int, FBomInterID int, FOperSN int, FOperID int,
  FICMOBillNo varchar(255), FICMOInterID int, FPPBomEntryID int, FInStockID int, FIsVMI tinyint(1), FEntrySupply int, FCostCenterID int,
  FPositionNo varchar(255), FItemSize varchar(255), FItemSuite varchar(255), FDiscardID int,
  FConsignPrice decimal(28,10), FDiscountRate decimal(28,10), FDiscountAmount decimal(28,10), FConsignAmount decimal(28,10), FSepcialSaleId int,
  KEY (FInterID, FEntryID)
);

-- 生产任务单
CREATE OR REPLACE TABLE ICMO (
  FInterID int NOT NULL PRIMARY KEY,
  FBillNo varchar(255) NOT NULL DEFAULT '', FBrNo varchar(10), FTranType int NOT NULL DEFAULT 0, FStatus int,
  FCheckDate datetime, FNote varchar(255), FGMPBatchNo varchar(255), FOrderInterID int, FSourceEntryID int, FCustID int,
  FWorkShop int, FItemID int, FUnitID int, FBomInterID int, FRoutingID int, FQty decimal(28,10), Fauxqty decimal(28,10),
  FHeadSelfJ0187 varchar(255), FPlanCommitDate datetime, FPlanFinishDate datetime, FBillerID int,
  FPlanMode int, FMTONo varchar(255)
);

-- 生产投料变更单
CREATE OR REPLACE TABLE PPBomChange (
  FID int NOT NULL PRIMARY KEY,
  FBillNo varchar(255) NOT NULL DEFAULT '', FClassTypeID int NOT NULL DEFAULT 0, FDate datetime, FBillerID int,
  FCheckerID int NOT NULL DEFAULT 0, FCheckDate datetime, FCheckDateLong datetime, FCheckFlag varchar(1) NOT NULL DEFAULT '0'
);

CREATE OR REPLACE TABLE PPBomChangeEntry (
  FID int NOT NULL, FIndex int NOT NULL,
  FICMOInterID int, FICMOInterBN varchar(255), FProductItemID int, FUnitID int, FAuxQty decimal(28,10),
  FPPBomBillNo varchar(255), FPPBomInterID int, FPPBomEntryID int, FChangeFlag varchar(1) NOT NULL DEFAULT '0',
  FItemID int, FMaterielType int, FQtyScrap decimal(28,10), FBOMInPutAuxQTY decimal(28,10), FScrap decimal(28,10),
  FAuxQtyLoss decimal(28,10), FAuxQtyPick decimal(28,10), FAuxQtyMust decimal(28,10), FAuxStockQty decimal(28,10),
  FDisCardAuxQty decimal(28,10), FSendItemDate datetime, FStockID int, FSPID int, FBatchNo varchar(255), FBackFlush int,
  FOPerID int, FMachinePos int, FAuxQtySupply decimal(28,10), FOperSN int, FBomInterID int, FPositionNo varchar(255),
  FItemSize varchar(255), FItemSuite varchar(255), FChangeDate datetime, FChangerID int,
  PRIMARY KEY (FID, FIndex)
);

-- 成本对象与产品
CREATE OR REPLACE TABLE cb_CostObj_Product (
  FCostObjID int NOT NULL,
  FProductID int NOT NULL
);

-- 单据内码的最大号
CREATE OR REPLACE TABLE ICMaxNum (
  FTableName varchar(100) NOT NULL PRIMARY KEY,
  FMaxNum int NOT NULL DEFAULT 0
);

DELIMITER $$

-- 取表的下一个内码
CREATE OR REPLACE PROCEDURE GetICMaxNumOld(IN FTableName varchar(100), INOUT FInterID int)
BEGIN
  INSERT INTO ICMaxNum (FTableName, FMaxNum) VALUES (FTableName, LAST_INSERT_ID(1))
    ON DUPLICATE KEY UPDATE FMaxNum = LAST_INSERT_ID(FMaxNum + 1);
  SET FInterID = LAST_INSERT_ID();
END$$

-- 同上，带步长和用户（步长1）
CREATE OR REPLACE PROCEDURE GetICMaxNum(IN FTableName varchar(100), INOUT FInterID int, IN FStep int, IN FUserID int)
BEGIN
  CALL GetICMaxNumOld(FTableName, FInterID);
END$$

-- 保存单据后的关联数据：单据须已有表头
CREATE OR REPLACE PROCEDURE p_UpdateBillRelateData(IN FTranType int, IN FInterID int, IN FTableName varchar(100), IN FEntryTableName varchar(100))
BEGIN
  SET @h_sql = CONCAT('SELECT COUNT(*) INTO @h_n FROM ', FTableName, ' WHERE FInterID = ?');
  SET @h_id = FInterID;
  PREPARE h_stmt FROM @h_sql;
  EXECUTE h_stmt USING @h_id;
  DEALLOCATE PREPARE h_stmt;
  IF @h_n = 0 THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = '单据表头不存在';
  END IF;
END$$

DELIMITER ;
