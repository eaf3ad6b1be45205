-- Stand-in for the A3 system's sales-out bills (A3 can't be had here): only the columns that h_v_Kf_SellOutBillList_A3 reads.
USE a3;

-- 发货单表头：HMainID 为 A3 的单据内码
CREATE OR REPLACE TABLE SellOutBill (
  HMainID varchar(50) NOT NULL PRIMARY KEY,
  HBillNo varchar(255),
  HDate datetime,
  HRemark varchar(255),
  HCusNumber varchar(255),
  HEmpNumber varchar(255),
  HDeptNumber varchar(255),
  HInnerBillNo varchar(255)
);

-- 发货单表体
CREATE OR REPLACE TABLE SellOutBillEntry (
  HMainID varchar(50) NOT NULL,
  HSubID varchar(50) NOT NULL,
  HMaterNumber varchar(255),
  HUnitNumber varchar(255),
  HQty decimal(28,10) NOT NULL DEFAULT 0,
  HQtyMust decimal(28,10) NOT NULL DEFAULT 0,
  HPrice decimal(28,10) NOT NULL DEFAULT 0,
  HMoney decimal(28,10) NOT NULL DEFAULT 0,
  HWHNumber varchar(255),
  HRemark varchar(255),
  PRIMARY KEY (HMainID, HSubID)
);
