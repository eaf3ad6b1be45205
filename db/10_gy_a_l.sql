-- 基础资料 A–L（地区……费用项目、职员）：表，及月度核算的平均工价过程
USE hdb;

-- 档案柜
CREATE OR REPLACE TABLE Gy_ArchivesArk (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500)
);

-- 地区
CREATE OR REPLACE TABLE Gy_AreaSet (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500),
  HEnglishName varchar(100)
);

-- 不良原因
CREATE OR REPLACE TABLE Gy_BadReason (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500),
  HDeptID bigint NOT NULL DEFAULT 0,
  HDeptNumber varchar(50),
  HProcID bigint NOT NULL DEFAULT 0,
  HBarCode varchar(100)
);

-- 银行
CREATE OR REPLACE TABLE Gy_Bank (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500),
  HBankNo varchar(50),
  HBankNoName varchar(100)
);

-- 活动类型
CREATE OR REPLACE TABLE Gy_CampaignType (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500)
);

-- 车辆
CREATE OR REPLACE TABLE Gy_Car (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500),
  HFactoryID bigint NOT NULL DEFAULT 0
);

-- 关怀项目
CREATE OR REPLACE TABLE Gy_CareFor (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500)
);

-- 核算方式组
CREATE OR REPLACE TABLE Gy_ClassTimePrjGroup (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500),
  HDeptID bigint NOT NULL DEFAULT 0,
  HGroupID bigint NOT NULL DEFAULT 0
);

-- 采集器
CREATE OR REPLACE TABLE Gy_Collect (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500),
  HBuildingID bigint NOT NULL DEFAULT 0
);

-- 公司性质
CREATE OR REPLACE TABLE Gy_ComKind (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500)
);

-- 公司规模
CREATE OR REPLACE TABLE Gy_ComScope (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500)
);

-- 公司类别
CREATE OR REPLACE TABLE Gy_ComSort (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500)
);

-- 公司类型
CREATE OR REPLACE TABLE Gy_ComType (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500)
);

-- 故障原因
CREATE OR REPLACE TABLE Gy_ConkReason (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500),
  HExplanation varchar(500)
);

-- 故障类别
CREATE OR REPLACE TABLE Gy_ConkType (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500)
);

-- 成本中心
CREATE OR REPLACE TABLE Gy_CostCenter (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500),
  HAccFlag int NOT NULL DEFAULT 0
);

-- 货币
CREATE OR REPLACE TABLE Gy_Currency (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500),
  HScale int NOT NULL DEFAULT 0,
  HExchangeRate decimal(28,10) NOT NULL DEFAULT 1
);

-- 客户来源
CREATE OR REPLACE TABLE Gy_CusFrom (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500)
);

-- 客户重要性
CREATE OR REPLACE TABLE Gy_CusImport (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500)
);

-- 客户状态
CREATE OR REPLACE TABLE Gy_CusStatus (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500)
);

-- 客户分类
CREATE OR REPLACE TABLE Gy_CusType (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500)
);

-- 客户
CREATE OR REPLACE TABLE Gy_Customer (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500),
  HShortName varchar(100),
  HAddress varchar(200),
  HLinkMan varchar(50),
  HLinkPhone varchar(50),
  HMobilePhone varchar(50),
  HFax varchar(50),
  HPostalCode varchar(20),
  HEmail varchar(100),
  HBank varchar(100),
  HBankAccount varchar(50),
  HTaxNum varchar(50),
  HTaxRate decimal(28,10) NOT NULL DEFAULT 0,
  HCountry varchar(50),
  HCorMan varchar(50),
  HEnglishName varchar(200),
  HEnglishAddress varchar(200),
  HCurID bigint NOT NULL DEFAULT 0,
  HSSID bigint NOT NULL DEFAULT 0,
  HAreaID bigint NOT NULL DEFAULT 0,
  HCusStatus varchar(50),
  HCusTypeID bigint NOT NULL DEFAULT 0
);

-- 处理方案
CREATE OR REPLACE TABLE Gy_DisposeWay (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500)
);

-- 宿舍
CREATE OR REPLACE TABLE Gy_Dorm (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500),
  HQty int NOT NULL DEFAULT 0
);

-- 扣补资料：每一项在职员表上有一列（HSQLColumnName）
CREATE OR REPLACE TABLE Gy_DuSubsidyItem (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500),
  HSno int NOT NULL DEFAULT 0,
  HType varchar(50),
  HCaption varchar(100),
  HSQLColumnName varchar(100),
  HDataType varchar(50),
  HDefaultValue varchar(100),
  HLength int NOT NULL DEFAULT 0,
  HSys tinyint(1) NOT NULL DEFAULT 0,
  HSearch varchar(200),
  HMustSave tinyint(1) NOT NULL DEFAULT 0,
  HSearchTable varchar(100),
  HTable varchar(100)
);

-- 职务
CREATE OR REPLACE TABLE Gy_Duty (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500),
  HUserGroupID bigint NOT NULL DEFAULT 0
);

-- 能源项目
CREATE OR REPLACE TABLE Gy_Energy (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500)
);

-- 设备
CREATE OR REPLACE TABLE Gy_EquipMent (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500),
  HMadeMoney decimal(28,10) NOT NULL DEFAULT 0,
  HStdPay decimal(28,10) NOT NULL DEFAULT 0
);

-- 异常类型
CREATE OR REPLACE TABLE Gy_ErrType (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500),
  HBarCode varchar(100)
);

-- 异常工价
CREATE OR REPLACE TABLE Gy_ErrWorkPrice (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500),
  HPayMoney decimal(28,10) NOT NULL DEFAULT 0
);

-- 评价情况
CREATE OR REPLACE TABLE Gy_EvaluateStatus (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500)
);

-- 费用情况
CREATE OR REPLACE TABLE Gy_ExpenseStatus (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500)
);

-- 车辆厂家
CREATE OR REPLACE TABLE Gy_Factory (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500)
);

-- 班组
CREATE OR REPLACE TABLE Gy_Group (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500),
  HEmpQty int NOT NULL DEFAULT 0,
  HDeptID bigint NOT NULL DEFAULT 0,
  HProcID bigint NOT NULL DEFAULT 0,
  HDeptNumber varchar(50),
  HBarCode varchar(100)
);

-- 节假日
CREATE OR REPLACE TABLE Gy_Holiday (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500),
  HHolidayDate datetime
);

-- 户型
CREATE OR REPLACE TABLE Gy_HouseType (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500),
  HArea decimal(28,10) NOT NULL DEFAULT 0
);

-- BOM组
CREATE OR REPLACE TABLE Gy_ICBomGroup (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500)
);

-- 情报来源
CREATE OR REPLACE TABLE Gy_InfoFrom (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500)
);

-- 费用项目
CREATE OR REPLACE TABLE Gy_ItemMoney (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HHelpCode varchar(50),
  HShortNumber varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndFlag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500),
  HPrice decimal(28,10) NOT NULL DEFAULT 0,
  HRate decimal(28,10) NOT NULL DEFAULT 0
);
-- 条码档案（打印次数）
CREATE OR REPLACE TABLE Gy_BarCodeBill (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HBarCode varchar(100) NOT NULL DEFAULT '',
  HPrintQty int
);

-- 月度核算记录：HInterID 为核算的组
CREATE OR REPLACE TABLE Gy_ClassTimePrjSub (
  HEntryID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HInterID bigint NOT NULL DEFAULT 0,
  HMaker varchar(50),
  HMakeDate datetime,
  HSumWorkTimes double NOT NULL DEFAULT 0,
  HRate double NOT NULL DEFAULT 0,
  HSumMoney double NOT NULL DEFAULT 0,
  HYear int NOT NULL DEFAULT 0,
  HPeriod int NOT NULL DEFAULT 0,
  HOldRate double NOT NULL DEFAULT 0
);

-- IC卡
CREATE OR REPLACE TABLE Gy_ICCard (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HCardNo varchar(50) NOT NULL DEFAULT '',
  HCardID bigint NOT NULL DEFAULT 0,
  HEmpID bigint NOT NULL DEFAULT 0,
  HRemark varchar(500),
  HMaker varchar(50),
  HCardType varchar(50),
  HMakeDate datetime,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HK3UserID bigint NOT NULL DEFAULT 0
);

-- 职员；扣补资料每增加一项，这里增加一列（Xt_BaseBillFun.Fun_AddField）
CREATE OR REPLACE TABLE Gy_Employee (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HNumber varchar(50) NOT NULL DEFAULT '',
  HName varchar(100) NOT NULL DEFAULT '',
  HShortNumber varchar(50),
  HHelpCode varchar(50),
  HParentID bigint NOT NULL DEFAULT 0,
  HLevel int NOT NULL DEFAULT 0,
  HEndflag tinyint(1) NOT NULL DEFAULT 1,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(500),
  HEmpRate double NOT NULL DEFAULT 0,
  HExamRate double NOT NULL DEFAULT 0,
  HHighestPay decimal(28,10) NOT NULL DEFAULT 0,
  HOverPayRate double NOT NULL DEFAULT 0,
  HInsuranceSubsidy decimal(28,10) NOT NULL DEFAULT 0,
  HBirthday datetime,
  HGradDate datetime,
  HInsuranceDate datetime,
  HContractBDate datetime,
  HContractEDate datetime,
  HJobCardEDate datetime,
  HCheckCardEDate datetime,
  HStayCardEDate datetime,
  HHealthCardEDate datetime,
  HAge int NOT NULL DEFAULT 0,
  HSalaryLev varchar(50),
  HContractYear int NOT NULL DEFAULT 0,
  HInsuranceStatus tinyint(1) NOT NULL DEFAULT 0,
  HSignStatus tinyint(1) NOT NULL DEFAULT 0,
  HSex varchar(10),
  HMarr varchar(20),
  HBlighty varchar(100),
  HNation varchar(50),
  HBlightyType varchar(50),
  HGovStatus varchar(50),
  HBloodType varchar(10),
  HStature varchar(20),
  HAvoird varchar(100),
  HKnowLev varchar(50),
  HProTitleID varchar(50),
  HGradSchool varchar(100),
  HEngLev varchar(50),
  HCompLev varchar(50),
  HSpec varchar(100),
  HEmail varchar(100),
  HNowAdd varchar(200),
  HHomeAdd varchar(200),
  HIDCard varchar(50),
  HLinkPhone varchar(50),
  HMobilePhone varchar(50),
  HFax varchar(50),
  HOldCompany varchar(100),
  HInsuranceNo varchar(50),
  HJobCardNo varchar(50),
  HArchivesNo varchar(50),
  HWorkType varchar(50),
  HDimissionReason varchar(200),
  HDimissionDate datetime,
  HInComDate datetime,
  HSignDate datetime,
  HRelDate datetime,
  HPostID bigint NOT NULL DEFAULT 0,
  HDormID bigint NOT NULL DEFAULT 0,
  HDutyID bigint NOT NULL DEFAULT 0,
  HLeftMoneyRate double NOT NULL DEFAULT 0,
  HEmpType varchar(50),
  HPayType varchar(50),
  HOverType tinyint(1) NOT NULL DEFAULT 0,
  HNoBrushFlag tinyint(1) NOT NULL DEFAULT 0,
  HShiftFlag tinyint(1) NOT NULL DEFAULT 0,
  HStopwagesFlag tinyint(1) NOT NULL DEFAULT 0,
  HPostalCode varchar(20),
  HBank varchar(100),
  HBasePay decimal(28,10) NOT NULL DEFAULT 0,
  HExamLevPostMoney decimal(28,10) NOT NULL DEFAULT 0,
  HBSTDeptID bigint NOT NULL DEFAULT 0,
  HOtherDeduct3 decimal(28,10) NOT NULL DEFAULT 0,
  HInsurance decimal(28,10) NOT NULL DEFAULT 0,
  HMedicare decimal(28,10) NOT NULL DEFAULT 0,
  HDrydock decimal(28,10) NOT NULL DEFAULT 0,
  HBankAccount varchar(50),
  HGroupID bigint NOT NULL DEFAULT 0,
  HDeptID bigint NOT NULL DEFAULT 0,
  HWorkTypeID bigint NOT NULL DEFAULT 0,
  HCTPrjID bigint NOT NULL DEFAULT 0
);

DELIMITER $$

-- 某组某年某期的月度核算合计：金额、工时，及每工时金额（无工时为0）；没有记录时不返回行
CREATE OR REPLACE PROCEDURE h_p_Pay_GetAvgMoney(IN HYear int, IN HPeriod int, IN HGroupID bigint)
BEGIN
  SELECT SUM(s.HSumMoney) AS HSumMoney,
         SUM(s.HSumWorkTimes) AS HSumWorkTimes,
         IFNULL(SUM(s.HSumMoney) / NULLIF(SUM(s.HSumWorkTimes), 0), 0) AS HRate
    FROM Gy_ClassTimePrjSub s
   WHERE s.HYear = HYear AND s.HPeriod = HPeriod AND s.HInterID = HGroupID
  HAVING COUNT(*) > 0;
END$$

DELIMITER ;
