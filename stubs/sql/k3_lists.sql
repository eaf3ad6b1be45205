-- Stand-in for the K3 package's production bills of material and sales delivery/return notices (K3 can't be had here): only the columns that the program's K3 source-bill lists read.
USE k3;

-- 生产投料单表头（FStatus：0 计划，1 下达，3 结案）
CREATE OR REPLACE TABLE PPBom (
  FInterID int NOT NULL PRIMARY KEY,
  FBillNo varchar(255) NOT NULL DEFAULT '',
  FDate datetime,
  FStatus int NOT NULL DEFAULT 0
);

-- 生产投料单表体（FQtyMust：应发数量，FStockQty：已领数量）
CREATE OR REPLACE TABLE PPBomEntry (
  FInterID int NOT NULL,
  FEntryID int NOT NULL,
  FItemID int NOT NULL DEFAULT 0,
  FQtyMust decimal(28,10) NOT NULL DEFAULT 0,
  FStockQty decimal(28,10) NOT NULL DEFAULT 0,
  PRIMARY KEY (FInterID, FEntryID)
);

-- 发货通知单（FTranType 83）和退货通知单（FTranType 82）表头
CREATE OR REPLACE TABLE SEOutStock (
  FInterID int NOT NULL PRIMARY KEY,
  FBillNo varchar(255) NOT NULL DEFAULT '',
  FTranType int NOT NULL DEFAULT 0,
  FDate datetime,
  FCustID int NOT NULL DEFAULT 0
);

-- 发货/退货通知单表体
CREATE OR REPLACE TABLE SEOutStockEntry (
  FInterID int NOT NULL,
  FEntryID int NOT NULL,
  FItemID int NOT NULL DEFAULT 0,
  FQty decimal(28,10) NOT NULL DEFAULT 0,
  PRIMARY KEY (FInterID, FEntryID)
);
