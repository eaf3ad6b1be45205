-- Stand-in for the K3 package's customers (K3 can't be had here): only the columns that h_v_K3_GetCusAndBarCodeList reads.
USE k3;

-- 客户
CREATE OR REPLACE TABLE t_Organization (
  FItemID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  FNumber varchar(80) NOT NULL DEFAULT '',
  FName varchar(255) NOT NULL DEFAULT ''
);

-- 出库单：K3 单据表在 k3_bills.sql；那里没有载入时，h_v_K3_GetCusAndBarCodeList 只用到这几列
CREATE TABLE IF NOT EXISTS ICStockBill (
  FInterID int NOT NULL PRIMARY KEY,
  FBillNo varchar(255),
  FTranType int NOT NULL DEFAULT 0,
  FSupplyID int NOT NULL DEFAULT 0
);
