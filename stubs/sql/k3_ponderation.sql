-- Stand-in for the K3 package (K3 can't be had here): the out-stock bill columns that h_v_K3_GetCusAndBarCodeList reads, until k3_bills.sql defines the whole table.
USE k3;

-- 出库单：K3 单据表在 k3_bills.sql；那里没有载入时，h_v_K3_GetCusAndBarCodeList 只用到这几列
CREATE TABLE IF NOT EXISTS ICStockBill (
  FInterID int NOT NULL PRIMARY KEY,
  FBillNo varchar(255),
  FTranType int NOT NULL DEFAULT 0,
  FSupplyID int NOT NULL DEFAULT 0
);
