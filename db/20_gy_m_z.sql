-- 基础资料 M–Z：物料、工序、资源、仓库等查询与维护的表，工序工价与用户权限的审核存储过程
USE hdb;

CREATE OR REPLACE TABLE Gy_Maintain (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HRemark varchar(1000),
  HHelpCode varchar(255)
);

CREATE OR REPLACE TABLE Gy_MateNumRelation (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HRemark varchar(1000),
  HHelpCode varchar(255),
  HCusID bigint NOT NULL DEFAULT 0,
  HMaterID bigint NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE Gy_MaterTrait (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(255),
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(1000)
);

CREATE OR REPLACE TABLE Gy_Material (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(255),
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(1000),
  HModel varchar(255),
  HUnitID bigint NOT NULL DEFAULT 0,
  HMaterClsID bigint NOT NULL DEFAULT 0,
  HMaterTypeID bigint NOT NULL DEFAULT 0,
  HUnitGroupID bigint NOT NULL DEFAULT 0,
  HWhID bigint NOT NULL DEFAULT 0,
  HRoutingID bigint NOT NULL DEFAULT 0,
  HBomID bigint NOT NULL DEFAULT 0,
  HSecUnitID bigint NOT NULL DEFAULT 0,
  HSecUnitRate double NOT NULL DEFAULT 0,
  HHighStock double NOT NULL DEFAULT 0,
  HLowStock double NOT NULL DEFAULT 0,
  HSafeStock double NOT NULL DEFAULT 0,
  HOrderPrice double NOT NULL DEFAULT 0,
  HSalePrice double NOT NULL DEFAULT 0,
  HKeepDays double NOT NULL DEFAULT 0,
  HPlanPrice double NOT NULL DEFAULT 0,
  HstdPrice double NOT NULL DEFAULT 0,
  HQtyMin double NOT NULL DEFAULT 0,
  HQtyMax double NOT NULL DEFAULT 0,
  HSubjoin varchar(255),
  HSubjoin2 varchar(255),
  HColor varchar(255),
  HVersion varchar(255),
  HEngName varchar(255),
  HEngModel varchar(255),
  HPropertyTypeID bigint NOT NULL DEFAULT 0,
  HSPGroupID bigint NOT NULL DEFAULT 0,
  HSPID bigint NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE Gy_Model (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(255),
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(1000)
);

CREATE OR REPLACE TABLE Gy_MouldStock (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HRemark varchar(1000),
  HHelpCode varchar(255),
  HAddress varchar(255)
);

CREATE OR REPLACE TABLE Gy_OrderLev (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(255),
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(1000),
  HYX int NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE Gy_PaperSort (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(255),
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(1000)
);

CREATE OR REPLACE TABLE Gy_PaymentMode (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HRemark varchar(1000),
  HHelpCode varchar(255),
  HEnglishName varchar(255)
);

CREATE OR REPLACE TABLE Gy_PlanShifts (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HDate datetime,
  HSourceID bigint NOT NULL DEFAULT 0,
  HShiftsID bigint NOT NULL DEFAULT 0,
  HOverTimes double NOT NULL DEFAULT 0,
  HRemark varchar(1000),
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HStopflag tinyint(1) NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE Gy_PoStockStyle (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HRemark varchar(1000),
  HHelpCode varchar(255)
);

CREATE OR REPLACE TABLE Gy_Port (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(255),
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(1000),
  HEngName varchar(255),
  HCIQNo varchar(255)
);

CREATE OR REPLACE TABLE Gy_Post (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HRemark varchar(1000),
  HHelpCode varchar(255)
);

CREATE OR REPLACE TABLE Gy_ProcComm (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(255),
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(1000),
  HSNo bigint NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE Gy_ProcMul (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HHelpCode varchar(255),
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HRemark varchar(1000),
  HDeptID bigint NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE Gy_ProcPriceRelaGroup (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HRemark varchar(1000),
  HHelpCode varchar(255)
);

CREATE OR REPLACE TABLE Gy_ProcPriceRela (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HRemark varchar(1000),
  HHelpCode varchar(255),
  HMaterID bigint NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE Gy_ProcPrice (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HChecker varchar(255),
  HCheckDate varchar(255),
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HMaterID bigint NOT NULL DEFAULT 0,
  HProcID bigint NOT NULL DEFAULT 0,
  HSourceID bigint NOT NULL DEFAULT 0,
  HBeginDate datetime,
  HEndDate datetime,
  HCostFlag tinyint(1) NOT NULL DEFAULT 0,
  HFlowFlag tinyint(1) NOT NULL DEFAULT 0,
  HPayFlag tinyint(1) NOT NULL DEFAULT 0,
  HDeptID bigint NOT NULL DEFAULT 0,
  HPrice double NOT NULL DEFAULT 0,
  HRemark varchar(1000),
  HMaker varchar(255),
  HMakeDate varchar(255),
  HFixPrice double NOT NULL DEFAULT 0,
  HBadPrice double NOT NULL DEFAULT 0,
  HWasterPrice double NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE Gy_Process (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(255),
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HTypeFlow tinyint(1) NOT NULL DEFAULT 0,
  HTypeCount tinyint(1) NOT NULL DEFAULT 0,
  HDeptNumber varchar(255),
  HSNo bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(1000),
  HDeptID bigint NOT NULL DEFAULT 0,
  HBarCode varchar(255),
  HProcessID_K3 bigint NOT NULL DEFAULT 0,
  HBillSubType varchar(255),
  HAutoTrunFlag tinyint(1) NOT NULL DEFAULT 0,
  HFixPrice double NOT NULL DEFAULT 0,
  HOverFixPrice double NOT NULL DEFAULT 0,
  HProcMulID bigint NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE Gy_ProdType (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(255),
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(1000)
);

CREATE OR REPLACE TABLE Gy_ProductSpec (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HRemark varchar(1000),
  HHelpCode varchar(255)
);

CREATE OR REPLACE TABLE Gy_Project (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HRemark varchar(1000),
  HHelpCode varchar(255),
  HCusID bigint NOT NULL DEFAULT 0,
  HDeptID bigint NOT NULL DEFAULT 0,
  HEmpID bigint NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE Gy_RepairCheck (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(255),
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(1000)
);

CREATE OR REPLACE TABLE Gy_Repair (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(255),
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(1000)
);

CREATE OR REPLACE TABLE Gy_RepairType (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HRemark varchar(1000),
  HHelpCode varchar(255)
);

CREATE OR REPLACE TABLE Gy_RoutingGroup (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(255),
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(1000)
);

CREATE OR REPLACE TABLE Gy_Safety (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HRemark varchar(1000),
  HHelpCode varchar(255)
);

CREATE OR REPLACE TABLE Gy_SecType (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(255),
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(1000)
);

CREATE OR REPLACE TABLE Gy_SellType (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HRemark varchar(1000),
  HHelpCode varchar(255)
);

CREATE OR REPLACE TABLE Gy_SettleStyle (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HRemark varchar(1000),
  HHelpCode varchar(255)
);

CREATE OR REPLACE TABLE Gy_Shifts (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(255),
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HDeptID bigint NOT NULL DEFAULT 0,
  HBeginTimes varchar(255),
  HEndTimes varchar(255),
  HWorkTimes double NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(1000)
);

CREATE OR REPLACE TABLE Gy_Source (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(255),
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HType varchar(255),
  HRelationID bigint NOT NULL DEFAULT 0,
  HCenterID bigint NOT NULL DEFAULT 0,
  HEquipFileID_K3 bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(1000),
  HProcID bigint NOT NULL DEFAULT 0,
  HBarCode varchar(255),
  HWorkTimes double NOT NULL DEFAULT 0,
  HMaxWorkTimes double NOT NULL DEFAULT 0,
  HMinAdd double NOT NULL DEFAULT 0,
  HClassCount bigint NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE Gy_StockOutStyle (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HRemark varchar(1000),
  HHelpCode varchar(255)
);

CREATE OR REPLACE TABLE Gy_StockPlaceGroup (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(255),
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HWHID bigint NOT NULL DEFAULT 0,
  HRemark varchar(1000)
);

CREATE OR REPLACE TABLE Gy_StockPlace (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(255),
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(1000),
  HSPGroupID bigint NOT NULL DEFAULT 0,
  HStandard tinyint(1) NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE Gy_SubsidyItem (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HRemark varchar(1000),
  HHelpCode varchar(255)
);

CREATE OR REPLACE TABLE Gy_SupSort (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(255),
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(1000)
);

CREATE OR REPLACE TABLE Gy_SupStatus (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HRemark varchar(1000),
  HHelpCode varchar(255)
);

CREATE OR REPLACE TABLE Gy_SupTarget (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HRemark varchar(1000),
  HHelpCode varchar(255),
  HType varchar(255)
);

CREATE OR REPLACE TABLE Gy_SupType (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HRemark varchar(1000),
  HHelpCode varchar(255)
);

CREATE OR REPLACE TABLE Gy_Supplier (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HRemark varchar(1000),
  HHelpCode varchar(255),
  HShortName varchar(255),
  HAddress varchar(255),
  HLinkMan varchar(255),
  HLinkPhone varchar(255),
  HMobilePhone varchar(255),
  HFax varchar(255),
  HPostalCode varchar(255),
  HEmail varchar(255),
  HBank varchar(255),
  HBankAccount varchar(255),
  HTaxNum varchar(255),
  HTaxRate double NOT NULL DEFAULT 0,
  HCountry varchar(255),
  HCorMan varchar(255),
  HEnglishName varchar(255),
  HEnglishAddress varchar(255),
  HCurID bigint NOT NULL DEFAULT 0,
  HSSID bigint NOT NULL DEFAULT 0,
  HAreaID bigint NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE Gy_Trade (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HRemark varchar(1000),
  HHelpCode varchar(255)
);

CREATE OR REPLACE TABLE Gy_UnitGroup (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HRemark varchar(1000),
  HHelpCode varchar(255)
);

CREATE OR REPLACE TABLE Gy_UserCustomerRelation (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HChecker varchar(255),
  HCheckDate datetime,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HCusID bigint NOT NULL DEFAULT 0,
  HUserID varchar(255),
  HPrice double NOT NULL DEFAULT 0,
  HEndDate datetime,
  HMaterID bigint NOT NULL DEFAULT 0,
  HProcID bigint NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE Gy_UserGroupRelation (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HChecker varchar(255),
  HCheckDate datetime,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HGroupID bigint NOT NULL DEFAULT 0,
  HUserID varchar(255),
  HPrice double NOT NULL DEFAULT 0,
  HEndDate datetime,
  HMaterID bigint NOT NULL DEFAULT 0,
  HProcID bigint NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE Gy_UserStockRelation (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HChecker varchar(255),
  HCheckDate datetime,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HWHID bigint NOT NULL DEFAULT 0,
  HUserID varchar(255),
  HPrice double NOT NULL DEFAULT 0,
  HEndDate datetime,
  HMaterID bigint NOT NULL DEFAULT 0,
  HProcID bigint NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE Gy_Value (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HRemark varchar(1000),
  HHelpCode varchar(255)
);

CREATE OR REPLACE TABLE Gy_WorkCenter (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HHelpCode varchar(255),
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HRemark varchar(1000),
  HDeptID bigint NOT NULL DEFAULT 0,
  HQty bigint NOT NULL DEFAULT 0,
  HWorkTimes double NOT NULL DEFAULT 0,
  HBarCode varchar(255),
  HDeptNumber varchar(255),
  HProcID bigint NOT NULL DEFAULT 0,
  HDayMoney double NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE Gy_Warehouse (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HRemark varchar(1000),
  HHelpCode varchar(255),
  HEmpID bigint NOT NULL DEFAULT 0,
  HAddress varchar(255),
  HPhone varchar(255)
);

CREATE OR REPLACE TABLE Gy_WorkType (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(255),
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(1000),
  HPayMoney double NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE Xt_BillSourceSet (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(100) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(255),
  HShortNumber varchar(255),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel bigint NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(1000),
  HRedBlueFlag tinyint(1) NOT NULL DEFAULT 0,
  HSourceBillType varchar(255),
  HSourceBillTypeName varchar(255),
  HViewName varchar(255),
  HReportTitle varchar(255),
  HCondtion varchar(1000),
  HOrderSql varchar(1000),
  HKeyCol varchar(255)
);
-- 物料查询视图：带出计量单位的代码和名称
CREATE OR REPLACE VIEW h_v_Gy_Material AS
SELECT m.*, u.HNumber AS HUnitNumber, u.HName AS HUnitName
FROM Gy_Material m LEFT JOIN Gy_Unit u ON m.HUnitID = u.HItemID;

DELIMITER $$

-- 审核工价后：同一物料、工序、资源的其他工价停用，只留这一条生效
CREATE OR REPLACE PROCEDURE h_p_Gy_ProcPriceStopflag(IN HItemID bigint)
BEGIN
  UPDATE Gy_ProcPrice a JOIN Gy_ProcPrice b ON a.HMaterID = b.HMaterID AND a.HProcID = b.HProcID AND a.HSourceID = b.HSourceID
  SET a.HStopflag = 1
  WHERE b.HItemID = HItemID AND a.HItemID <> HItemID;
END$$

-- 审核用户班组权限后：同一用户、班组的其他记录停用
CREATE OR REPLACE PROCEDURE h_p_Gy_UserGroupRelationStopflag(IN HItemID bigint)
BEGIN
  UPDATE Gy_UserGroupRelation a JOIN Gy_UserGroupRelation b ON a.HUserID = b.HUserID AND a.HGroupID = b.HGroupID
  SET a.HStopflag = 1
  WHERE b.HItemID = HItemID AND a.HItemID <> HItemID;
END$$

-- 审核用户客户权限后：同一用户、客户的其他记录停用
CREATE OR REPLACE PROCEDURE h_p_Gy_UserCustomerRelationStopflag(IN HItemID bigint)
BEGIN
  UPDATE Gy_UserCustomerRelation a JOIN Gy_UserCustomerRelation b ON a.HUserID = b.HUserID AND a.HCusID = b.HCusID
  SET a.HStopflag = 1
  WHERE b.HItemID = HItemID AND a.HItemID <> HItemID;
END$$

-- 审核用户仓库权限后：同一用户、仓库的其他记录停用
CREATE OR REPLACE PROCEDURE h_p_Gy_UserStockRelationStopflag(IN HItemID bigint)
BEGIN
  UPDATE Gy_UserStockRelation a JOIN Gy_UserStockRelation b ON a.HUserID = b.HUserID AND a.HWHID = b.HWHID
  SET a.HStopflag = 1
  WHERE b.HItemID = HItemID AND a.HItemID <> HItemID;
END$$

DELIMITER ;
