-- The program's own tables, views and procedures for the bills it writes into K3 (stock bills, production orders, BOM changes): those called through oCnK3 live in k3, those through oCn in hdb.
USE hdb;

-- 生产领料单分录与领料申请单分录的对应（FInterID, FEntryID, 申请单 HInterID, HEntryID）
CREATE OR REPLACE TABLE KF_K3MOSQ (
  HMOInterID bigint NOT NULL,
  HMOEntryID bigint NOT NULL,
  HInterID bigint NOT NULL,
  HEntryID bigint NOT NULL
);

-- 手持扫描的出库明细（按单据类型、单号），条码带物料、批号、数量、单价
CREATE OR REPLACE TABLE Kf_BillSub_PDA (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HBillType varchar(20) NOT NULL DEFAULT '',
  HBillNo varchar(255) NOT NULL DEFAULT '',
  HBarCode varchar(255) NOT NULL DEFAULT '',
  HMaterID bigint NOT NULL DEFAULT 0,
  HUnitID bigint NOT NULL DEFAULT 0,
  HWHID bigint NOT NULL DEFAULT 0,
  HSPID bigint NOT NULL DEFAULT 0,
  HBatchNo varchar(255) NOT NULL DEFAULT '',
  HQty decimal(28,10) NOT NULL DEFAULT 0,
  HPrice decimal(28,10) NOT NULL DEFAULT 0,
  HMoney decimal(28,10) NOT NULL DEFAULT 0
);

-- 工序计划单（由生产任务单生成）
CREATE OR REPLACE TABLE Sc_ProcessPlanBillMain (
  HInterID bigint NOT NULL PRIMARY KEY,
  HBillNo varchar(255) NOT NULL DEFAULT '',
  HBillType varchar(20) NOT NULL DEFAULT '3715',
  HDate datetime,
  HICMOInterID bigint NOT NULL DEFAULT 0,
  HICMOBillNo varchar(255),
  HMaterID bigint NOT NULL DEFAULT 0,
  HPlanQty decimal(28,10) NOT NULL DEFAULT 0,
  HRoutingID bigint NOT NULL DEFAULT 0,
  HMaker varchar(255),
  HMakeDate datetime
);

-- 领料申请单分录的申请数量与已领数量（只算K3中仍在的领料单分录）
CREATE OR REPLACE VIEW h_v_KF_K3MOSQ AS
SELECT s.HInterID AS hinterid, s.HEntryID AS hentryid, s.HQty AS hsqqty,
  IFNULL((SELECT SUM(e.FQty) FROM KF_K3MOSQ q
    JOIN k3.ICStockBillEntry e ON e.FInterID = q.HMOInterID AND e.FEntryID = q.HMOEntryID
    WHERE q.HInterID = s.HInterID AND q.HEntryID = s.HEntryID), 0) AS hmoqty
FROM Kf_MateOutRequestBillSub s;

DELIMITER $$

-- 条码对应的销售出库信息（最近一次扫描）
CREATE OR REPLACE PROCEDURE h_p_Kf_SellOutInfoByBarCode(IN HBarCode varchar(255))
BEGIN
  SELECT p.HMaterID, p.HBatchNo, p.HQty, p.HPrice, p.HMoney AS HAmount
  FROM Kf_BillSub_PDA p WHERE p.HBarCode = HBarCode ORDER BY p.HItemID DESC LIMIT 1;
END$$

-- 由生产任务单生成工序计划单（工艺路线取任务单的）；返回 9 成功，否则 0 和原因
CREATE OR REPLACE PROCEDURE h_p_Sc_ProcessPlanBill_Add(IN HICMOID bigint, IN HInterID bigint, IN HBillNo varchar(255), IN HMaker varchar(255))
BEGIN
  CALL h_p_Sc_ProcessPlanBill_Add2(HICMOID, -1, HInterID, HBillNo, HMaker);
END$$

-- 同上，工艺路线由调用者给出（-1 时取任务单的）
CREATE OR REPLACE PROCEDURE h_p_Sc_ProcessPlanBill_Add2(IN HICMOID bigint, IN HRoutingID bigint, IN HInterID bigint, IN HBillNo varchar(255), IN HMaker varchar(255))
BEGIN
  IF NOT EXISTS (SELECT 1 FROM k3.ICMO WHERE FInterID = HICMOID) THEN
    SELECT 0 AS HResult, '生产任务单不存在！' AS HRemark;
  ELSEIF EXISTS (SELECT 1 FROM Sc_ProcessPlanBillMain WHERE HICMOInterID = HICMOID) THEN
    SELECT 0 AS HResult, '该生产任务单已生成工序计划单！' AS HRemark;
  ELSE
    INSERT INTO Sc_ProcessPlanBillMain (HInterID, HBillNo, HDate, HICMOInterID, HICMOBillNo, HMaterID, HPlanQty, HRoutingID, HMaker, HMakeDate)
    SELECT HInterID, HBillNo, CURDATE(), m.FInterID, m.FBillNo, m.FItemID, m.FQty,
      IF(HRoutingID = -1, IFNULL(m.FRoutingID, 0), HRoutingID), HMaker, NOW()
    FROM k3.ICMO m WHERE m.FInterID = HICMOID;
    SELECT 9 AS HResult, '' AS HRemark;
  END IF;
END$$

DELIMITER ;

USE k3;

DELIMITER $$

-- 采购入库单（源单为收料通知72）：表头记下采购订单号和源单类型
CREATE OR REPLACE PROCEDURE h_p_K3_UpdateBillRelateData_POStockIn(IN FInterID int)
BEGIN
  UPDATE ICStockBill b SET
    FPOOrdBillNo = IFNULL((SELECT MAX(e.FOrderBillNo) FROM ICStockBillEntry e WHERE e.FInterID = b.FInterID), ''),
    FSelTranType = 72
  WHERE b.FInterID = FInterID;
END$$

-- 采购入库单（源单为检验单等）：表头记下采购订单号和分录的源单类型
CREATE OR REPLACE PROCEDURE h_p_K3_UpdateBillRelateData_POStockInByCheck(IN FInterID int)
BEGIN
  UPDATE ICStockBill b SET
    FPOOrdBillNo = IFNULL((SELECT MAX(e.FOrderBillNo) FROM ICStockBillEntry e WHERE e.FInterID = b.FInterID), ''),
    FSelTranType = IFNULL((SELECT MAX(e.FSourceTranType) FROM ICStockBillEntry e WHERE e.FInterID = b.FInterID), 0)
  WHERE b.FInterID = FInterID;
END$$

-- 上游单据（本系统库 HDB 的表体）关联数量 = K3 分录中引用它且源单类型相同的数量合计
CREATE OR REPLACE PROCEDURE h_p_K3_UpdateRelationQty(IN FEntryTable varchar(100), IN HMainTable varchar(100), IN HSubTable varchar(100), IN FInterID int, IN FSourceTranType varchar(20))
BEGIN
  SET @h_sql = CONCAT('UPDATE hdb.', HSubTable, ' s SET HRelationQty = IFNULL((SELECT SUM(e.FQty) FROM ', FEntryTable,
    ' e WHERE e.FSourceTranType = ? AND e.FSourceInterId = s.HInterID AND e.FSourceEntryID = s.HEntryID), 0)',
    ' WHERE s.HInterID IN (SELECT e2.FSourceInterId FROM ', FEntryTable, ' e2 WHERE e2.FInterID = ? AND e2.FSourceTranType = ?)');
  SET @h_type = FSourceTranType;
  SET @h_id = FInterID;
  PREPARE h_stmt FROM @h_sql;
  EXECUTE h_stmt USING @h_type, @h_id, @h_type;
  DEALLOCATE PREPARE h_stmt;
END$$

-- 生产领料单保存后，领料申请单分录的关联数量 = 以它为源单（1214）的领料单（24）分录数量合计
CREATE OR REPLACE PROCEDURE h_p_Kf_MateOutBillRelationQty_K3(IN FInterID int)
BEGIN
  UPDATE hdb.Kf_MateOutRequestBillSub s SET HRelationQty = IFNULL((SELECT SUM(e.FQty) FROM ICStockBillEntry e
      JOIN ICStockBill b ON b.FInterID = e.FInterID AND b.FTranType = 24
      WHERE e.FSourceTranType = '1214' AND e.FSourceInterId = s.HInterID AND e.FSourceEntryID = s.HEntryID), 0)
  WHERE s.HInterID IN (SELECT e2.FSourceInterId FROM ICStockBillEntry e2 WHERE e2.FInterID = FInterID);
END$$

-- 手持调拨单：按单号把扫描明细写成分录（调出仓库为表头的）
CREATE OR REPLACE PROCEDURE h_p_Kf_MoveStockBillSub_Insert_K3(IN FInterID int, IN FBillNo varchar(255), IN FSCStockID int)
BEGIN
  DELETE FROM ICStockBillEntry WHERE ICStockBillEntry.FInterID = FInterID;
  SET @h_entry = 0;
  INSERT INTO ICStockBillEntry (FInterID, FEntryID, FBrNo, FItemID, FAuxPropID, FBatchNo, FQty, FUnitID, Fauxqty,
    Fauxprice, Famount, Fnote, FSCStockID, FSCSPID, FDCStockID, FDCSPID, FSourceBillNo, FSourceTranType, FSourceInterId, FSourceEntryID, FPlanMode, FMTONo)
  SELECT FInterID, (@h_entry := @h_entry + 1), '0', p.HMaterID, 0, p.HBatchNo, p.HQty, p.HUnitID, p.HQty,
    p.HPrice, p.HMoney, '', FSCStockID, 0, p.HWHID, p.HSPID, '', '', 0, 0, 14036, ''
  FROM hdb.Kf_BillSub_PDA p WHERE p.HBillType = '41' AND p.HBillNo = FBillNo ORDER BY p.HItemID;
END$$

-- 手持销售出库单：按单号把扫描明细写成分录
CREATE OR REPLACE PROCEDURE h_p_Kf_SellOutBillSub_Insert_K3(IN FInterID int, IN FBillNo varchar(255))
BEGIN
  DELETE FROM ICStockBillEntry WHERE ICStockBillEntry.FInterID = FInterID;
  SET @h_entry = 0;
  INSERT INTO ICStockBillEntry (FInterID, FEntryID, FBrNo, FItemID, FAuxPropID, FBatchNo, FQty, FQtyMust, FUnitID, Fauxqty, FAuxQtyMust,
    Fauxprice, Famount, Fnote, FDCStockID, FDCSPID, FSourceBillNo, FSourceTranType, FSourceInterId, FSourceEntryID)
  SELECT FInterID, (@h_entry := @h_entry + 1), '0', p.HMaterID, 0, p.HBatchNo, p.HQty, p.HQty, p.HUnitID, p.HQty, p.HQty,
    p.HPrice, p.HMoney, '', p.HWHID, p.HSPID, '', '', 0, 0
  FROM hdb.Kf_BillSub_PDA p WHERE p.HBillType = '21' AND p.HBillNo = FBillNo ORDER BY p.HItemID;
END$$

-- 投料变更单变更时：各分录记下该任务单该投料行已领数量（生产领料单24的分录合计）
CREATE OR REPLACE PROCEDURE PPBomChangeEntry_update(IN FID int)
BEGIN
  UPDATE PPBomChangeEntry c SET FAuxQtyPick = IFNULL((SELECT SUM(e.FQty) FROM ICStockBillEntry e
      JOIN ICStockBill b ON b.FInterID = e.FInterID AND b.FTranType = 24
      WHERE e.FICMOInterID = c.FICMOInterID AND e.FPPBomEntryID = c.FPPBomEntryID), 0)
  WHERE c.FID = FID;
END$$

DELIMITER ;
