-- Stand-in for the A3 system's sales orders (A3 can't be had here): only the columns that h_v_Xs_SeOrderBillList_A3 reads.
USE a3;

-- 销售订单表头：HMainID 为 A3 的单据内码
CREATE OR REPLACE TABLE SeOrderBill (
  HMainID varchar(50) NOT NULL PRIMARY KEY,
  HBillNo varchar(255),
  HDate datetime,
  HCusNumber varchar(255),
  HChecker varchar(255),
  HCloseMan varchar(255)
);

-- 销售订单表体
CREATE OR REPLACE TABLE SeOrderBillEntry (
  HMainID varchar(50) NOT NULL,
  HSubID varchar(50) NOT NULL,
  HMaterNumber varchar(255),
  HQty decimal(28,10) NOT NULL DEFAULT 0,
  PRIMARY KEY (HMainID, HSubID)
);
