-- The program's own database (HDB): production, equipment, stores and sales bills: their tables, list views and the procedures they call.
USE hdb;

-- 设备点检记录单
CREATE OR REPLACE TABLE Sb_EquipDotCheckBillMain (
  HInterID bigint NOT NULL,
  HBillNo varchar(255),
  HDate datetime,
  HYear int NOT NULL DEFAULT 0,
  HPeriod int NOT NULL DEFAULT 0,
  HCheckItemNowID bigint NOT NULL DEFAULT 0,
  HCheckItemNextID bigint NOT NULL DEFAULT 0,
  HCheckFlowID bigint NOT NULL DEFAULT 0,
  HRemark varchar(255),
  HBillStatus int NOT NULL DEFAULT 0,
  HBillType varchar(255),
  HBillSubType varchar(255),
  HMaker varchar(255),
  HMakeDate datetime,
  HUpDateDate datetime,
  HUpDater varchar(255),
  HBackDate datetime,
  HBacker varchar(255),
  HCheckDate datetime,
  HChecker varchar(255),
  HCloseDate datetime,
  HCloseMan varchar(255),
  HDeleteDate datetime,
  HDeleteMan varchar(255),
  HEquipID bigint NOT NULL DEFAULT 0,
  HBeginDate datetime,
  HEndDate datetime,
  HPlanNo varchar(255),
  HExplanation varchar(255),
  HInnerBillNo varchar(255),
  PRIMARY KEY (HInterID)
);
CREATE OR REPLACE TABLE Sb_EquipDotCheckBillSub (
  HInterID bigint NOT NULL,
  HEntryID bigint NOT NULL,
  HSourceInterID bigint NOT NULL DEFAULT 0,
  HSourceEntryID bigint NOT NULL DEFAULT 0,
  HSourceBillType varchar(255),
  HSourceBillNo varchar(255),
  HRelationQty decimal(28,10) NOT NULL DEFAULT 0,
  HRelationMoney decimal(28,10) NOT NULL DEFAULT 0,
  HCloseMan varchar(255),
  HCloseType tinyint(1) NOT NULL DEFAULT 0,
  HEntryCloseDate datetime,
  HRemark varchar(255),
  HDotCheckItem varchar(255),
  HDotCheckPart varchar(255),
  HClaim varchar(255),
  HManagerID bigint NOT NULL DEFAULT 0,
  HManagerNumber varchar(255),
  PRIMARY KEY (HInterID, HEntryID)
);

-- 设备保养记录单
CREATE OR REPLACE TABLE Sb_EquipMaintainBillMain (
  HInterID bigint NOT NULL,
  HBillNo varchar(255),
  HDate datetime,
  HYear int NOT NULL DEFAULT 0,
  HPeriod int NOT NULL DEFAULT 0,
  HCheckItemNowID bigint NOT NULL DEFAULT 0,
  HCheckItemNextID bigint NOT NULL DEFAULT 0,
  HCheckFlowID bigint NOT NULL DEFAULT 0,
  HRemark varchar(255),
  HBillStatus int NOT NULL DEFAULT 0,
  HBillType varchar(255),
  HBillSubType varchar(255),
  HMaker varchar(255),
  HMakeDate datetime,
  HUpDateDate datetime,
  HUpDater varchar(255),
  HBackDate datetime,
  HBacker varchar(255),
  HCheckDate datetime,
  HChecker varchar(255),
  HCloseDate datetime,
  HCloseMan varchar(255),
  HDeleteDate datetime,
  HDeleteMan varchar(255),
  HEquipID bigint NOT NULL DEFAULT 0,
  HBeginDate datetime,
  HEndDate datetime,
  HPlanNo varchar(255),
  HExplanation varchar(255),
  HInnerBillNo varchar(255),
  PRIMARY KEY (HInterID)
);
CREATE OR REPLACE TABLE Sb_EquipMaintainBillSub (
  HInterID bigint NOT NULL,
  HEntryID bigint NOT NULL,
  HSourceInterID bigint NOT NULL DEFAULT 0,
  HSourceEntryID bigint NOT NULL DEFAULT 0,
  HSourceBillType varchar(255),
  HSourceBillNo varchar(255),
  HRelationQty decimal(28,10) NOT NULL DEFAULT 0,
  HRelationMoney decimal(28,10) NOT NULL DEFAULT 0,
  HCloseMan varchar(255),
  HCloseType tinyint(1) NOT NULL DEFAULT 0,
  HEntryCloseDate datetime,
  HRemark varchar(255),
  HMaterID bigint NOT NULL DEFAULT 0,
  HMaterNumber varchar(255),
  HQty decimal(28,10) NOT NULL DEFAULT 0,
  HQtyMust decimal(28,10) NOT NULL DEFAULT 0,
  HUnitID bigint NOT NULL DEFAULT 0,
  HUnitNumber varchar(255),
  HManagerID bigint NOT NULL DEFAULT 0,
  HManagerNumber varchar(255),
  PRIMARY KEY (HInterID, HEntryID)
);

-- 模具维修单
CREATE OR REPLACE TABLE Sb_EquipRepairWorkBillMain (
  HInterID bigint NOT NULL,
  HBillNo varchar(255),
  HDate datetime,
  HYear int NOT NULL DEFAULT 0,
  HPeriod int NOT NULL DEFAULT 0,
  HCheckItemNowID bigint NOT NULL DEFAULT 0,
  HCheckItemNextID bigint NOT NULL DEFAULT 0,
  HCheckFlowID bigint NOT NULL DEFAULT 0,
  HRemark varchar(255),
  HBillStatus int NOT NULL DEFAULT 0,
  HBillType varchar(255),
  HBillSubType varchar(255),
  HMaker varchar(255),
  HMakeDate datetime,
  HUpDateDate datetime,
  HUpDater varchar(255),
  HBackDate datetime,
  HBacker varchar(255),
  HCheckDate datetime,
  HChecker varchar(255),
  HCloseDate datetime,
  HCloseMan varchar(255),
  HDeleteDate datetime,
  HDeleteMan varchar(255),
  HCloseType tinyint(1) NOT NULL DEFAULT 0,
  HEquipID bigint NOT NULL DEFAULT 0,
  HRepairID bigint NOT NULL DEFAULT 0,
  HManagerID bigint NOT NULL DEFAULT 0,
  HEmpID bigint NOT NULL DEFAULT 0,
  HRepairBeginDate datetime,
  HRepairEndDate datetime,
  HRepairContent varchar(255),
  HCycleUnit varchar(255),
  HPlanTimes decimal(28,10) NOT NULL DEFAULT 0,
  HTimes decimal(28,10) NOT NULL DEFAULT 0,
  HDeptID bigint NOT NULL DEFAULT 0,
  HExplanation varchar(255),
  HInnerBillNo varchar(255),
  PRIMARY KEY (HInterID)
);
CREATE OR REPLACE TABLE Sb_EquipRepairWorkBillSub (
  HInterID bigint NOT NULL,
  HEntryID bigint NOT NULL,
  HSourceInterID bigint NOT NULL DEFAULT 0,
  HSourceEntryID bigint NOT NULL DEFAULT 0,
  HSourceBillType varchar(255),
  HSourceBillNo varchar(255),
  HRelationQty decimal(28,10) NOT NULL DEFAULT 0,
  HRelationMoney decimal(28,10) NOT NULL DEFAULT 0,
  HCloseMan varchar(255),
  HCloseType tinyint(1) NOT NULL DEFAULT 0,
  HEntryCloseDate datetime,
  HRemark varchar(255),
  HRepairExplanation varchar(255),
  HRepairID bigint NOT NULL DEFAULT 0,
  HEmpID bigint NOT NULL DEFAULT 0,
  PRIMARY KEY (HInterID, HEntryID)
);

-- 生产汇报单
CREATE OR REPLACE TABLE Sc_ICMOReportBillMain (
  HInterID bigint NOT NULL,
  HBillNo varchar(255),
  HDate datetime,
  HYear int NOT NULL DEFAULT 0,
  HPeriod int NOT NULL DEFAULT 0,
  HCheckItemNowID bigint NOT NULL DEFAULT 0,
  HCheckItemNextID bigint NOT NULL DEFAULT 0,
  HCheckFlowID bigint NOT NULL DEFAULT 0,
  HRemark varchar(255),
  HBillStatus int NOT NULL DEFAULT 0,
  HBillType varchar(255),
  HBillSubType varchar(255),
  HMaker varchar(255),
  HMakeDate datetime,
  HUpDateDate datetime,
  HUpDater varchar(255),
  HBackDate datetime,
  HBacker varchar(255),
  HCheckDate datetime,
  HChecker varchar(255),
  HCloseDate datetime,
  HCloseMan varchar(255),
  HDeleteDate datetime,
  HDeleteMan varchar(255),
  HDeptID bigint NOT NULL DEFAULT 0,
  HDeptNumber varchar(255),
  HEmpID bigint NOT NULL DEFAULT 0,
  HEmpNumber varchar(255),
  HGroupID bigint NOT NULL DEFAULT 0,
  PRIMARY KEY (HInterID)
);
CREATE OR REPLACE TABLE Sc_ICMOReportBillSub (
  HInterID bigint NOT NULL,
  HEntryID bigint NOT NULL,
  HSourceInterID bigint NOT NULL DEFAULT 0,
  HSourceEntryID bigint NOT NULL DEFAULT 0,
  HSourceBillType varchar(255),
  HSourceBillNo varchar(255),
  HRelationQty decimal(28,10) NOT NULL DEFAULT 0,
  HRelationMoney decimal(28,10) NOT NULL DEFAULT 0,
  HCloseMan varchar(255),
  HCloseType tinyint(1) NOT NULL DEFAULT 0,
  HEntryCloseDate datetime,
  HRemark varchar(255),
  HWorkerID bigint NOT NULL DEFAULT 0,
  HWorkerNumber varchar(255),
  HSourceID bigint NOT NULL DEFAULT 0,
  HMaterID bigint NOT NULL DEFAULT 0,
  HMaterNumber varchar(255),
  HUnitID bigint NOT NULL DEFAULT 0,
  HUnitNumber varchar(255),
  HTimes decimal(28,10) NOT NULL DEFAULT 0,
  HQty decimal(28,10) NOT NULL DEFAULT 0,
  HQtyMust decimal(28,10) NOT NULL DEFAULT 0,
  HBadCount decimal(28,10) NOT NULL DEFAULT 0,
  HWasterQty decimal(28,10) NOT NULL DEFAULT 0,
  HSeOrderInterID bigint NOT NULL DEFAULT 0,
  HSeOrderEntryID bigint NOT NULL DEFAULT 0,
  HSeOrderBillNo varchar(255),
  HICMOInterID bigint NOT NULL DEFAULT 0,
  HICMOBillNo varchar(255),
  PRIMARY KEY (HInterID, HEntryID)
);

-- 报废申请单
CREATE OR REPLACE TABLE Sc_MateWasterRequestBillMain (
  HInterID bigint NOT NULL,
  HBillNo varchar(255),
  HDate datetime,
  HYear int NOT NULL DEFAULT 0,
  HPeriod int NOT NULL DEFAULT 0,
  HCheckItemNowID bigint NOT NULL DEFAULT 0,
  HCheckItemNextID bigint NOT NULL DEFAULT 0,
  HCheckFlowID bigint NOT NULL DEFAULT 0,
  HRemark varchar(255),
  HBillStatus int NOT NULL DEFAULT 0,
  HBillType varchar(255),
  HBillSubType varchar(255),
  HMaker varchar(255),
  HMakeDate datetime,
  HUpDateDate datetime,
  HUpDater varchar(255),
  HBackDate datetime,
  HBacker varchar(255),
  HCheckDate datetime,
  HChecker varchar(255),
  HCloseDate datetime,
  HCloseMan varchar(255),
  HDeleteDate datetime,
  HDeleteMan varchar(255),
  HDeptID bigint NOT NULL DEFAULT 0,
  HDeptNumber varchar(255),
  HEmpID bigint NOT NULL DEFAULT 0,
  HEmpNumber varchar(255),
  HGroupID bigint NOT NULL DEFAULT 0,
  HWHID bigint NOT NULL DEFAULT 0,
  HSCWHID bigint NOT NULL DEFAULT 0,
  HInnerBillNo varchar(255),
  HExplanation varchar(255),
  HStockType varchar(255),
  PRIMARY KEY (HInterID)
);
CREATE OR REPLACE TABLE Sc_MateWasterRequestBillSub (
  HInterID bigint NOT NULL,
  HEntryID bigint NOT NULL,
  HSourceInterID bigint NOT NULL DEFAULT 0,
  HSourceEntryID bigint NOT NULL DEFAULT 0,
  HSourceBillType varchar(255),
  HSourceBillNo varchar(255),
  HRelationQty decimal(28,10) NOT NULL DEFAULT 0,
  HRelationMoney decimal(28,10) NOT NULL DEFAULT 0,
  HCloseMan varchar(255),
  HCloseType tinyint(1) NOT NULL DEFAULT 0,
  HEntryCloseDate datetime,
  HRemark varchar(255),
  HMaterID bigint NOT NULL DEFAULT 0,
  HMaterNumber varchar(255),
  HUnitID bigint NOT NULL DEFAULT 0,
  HUnitNumber varchar(255),
  HBatchNo varchar(255),
  HQty decimal(28,10) NOT NULL DEFAULT 0,
  HPrice decimal(28,10) NOT NULL DEFAULT 0,
  HMoney decimal(28,10) NOT NULL DEFAULT 0,
  HICMOInterID bigint NOT NULL DEFAULT 0,
  HICMOBillNo varchar(255),
  PRIMARY KEY (HInterID, HEntryID)
);

-- 工序汇报单
CREATE OR REPLACE TABLE Sc_ProcessReportMain (
  HInterID bigint NOT NULL,
  HBillNo varchar(255),
  HDate datetime,
  HYear int NOT NULL DEFAULT 0,
  HPeriod int NOT NULL DEFAULT 0,
  HCheckItemNowID bigint NOT NULL DEFAULT 0,
  HCheckItemNextID bigint NOT NULL DEFAULT 0,
  HRemark varchar(255),
  HBillStatus int NOT NULL DEFAULT 0,
  HBillType varchar(255),
  HBillSubType varchar(255),
  HMaker varchar(255),
  HMakeDate datetime,
  HUpDateDate datetime,
  HUpDater varchar(255),
  HBackDate datetime,
  HBacker varchar(255),
  HCheckDate datetime,
  HChecker varchar(255),
  HCloseDate datetime,
  HCloseMan varchar(255),
  HDeleteDate datetime,
  HDeleteMan varchar(255),
  HCloseType tinyint(1) NOT NULL DEFAULT 0,
  HICMOInterID bigint NOT NULL DEFAULT 0,
  HICMOBillNo varchar(255),
  HDeptID bigint NOT NULL DEFAULT 0,
  HDeptNumber varchar(255),
  HGroupID bigint NOT NULL DEFAULT 0,
  HGroupNumber varchar(255),
  HMaterID bigint NOT NULL DEFAULT 0,
  HMaterNumber varchar(255),
  HUnitID bigint NOT NULL DEFAULT 0,
  HUnitNumber varchar(255),
  HPlanQty decimal(28,10) NOT NULL DEFAULT 0,
  HInStockQty decimal(28,10) NOT NULL DEFAULT 0,
  HSumTimes decimal(28,10) NOT NULL DEFAULT 0,
  HExplanation varchar(255),
  HInnerBillNo varchar(255),
  PRIMARY KEY (HInterID)
);
CREATE OR REPLACE TABLE Sc_ProcessReportSub (
  HInterID bigint NOT NULL,
  HEntryID bigint NOT NULL,
  HSourceInterID bigint NOT NULL DEFAULT 0,
  HSourceEntryID bigint NOT NULL DEFAULT 0,
  HSourceBillType varchar(255),
  HSourceBillNo varchar(255),
  HRelationQty decimal(28,10) NOT NULL DEFAULT 0,
  HRelationMoney decimal(28,10) NOT NULL DEFAULT 0,
  HCloseMan varchar(255),
  HCloseType tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(255),
  HMaterID bigint NOT NULL DEFAULT 0,
  HMaterNumber varchar(255),
  HProcID bigint NOT NULL DEFAULT 0,
  HProcNumber varchar(255),
  HEmpID bigint NOT NULL DEFAULT 0,
  HEmpNumber varchar(255),
  HSourceID bigint NOT NULL DEFAULT 0,
  HRelBeginDate datetime,
  HRelEndDate datetime,
  HTimes decimal(28,10) NOT NULL DEFAULT 0,
  HQty decimal(28,10) NOT NULL DEFAULT 0,
  HCheckQty decimal(28,10) NOT NULL DEFAULT 0,
  HBadCount decimal(28,10) NOT NULL DEFAULT 0,
  HWasterQty decimal(28,10) NOT NULL DEFAULT 0,
  HWasterQty2 decimal(28,10) NOT NULL DEFAULT 0,
  HPrice decimal(28,10) NOT NULL DEFAULT 0,
  HMoney decimal(28,10) NOT NULL DEFAULT 0,
  HBadPrirce decimal(28,10) NOT NULL DEFAULT 0,
  HBadMoney decimal(28,10) NOT NULL DEFAULT 0,
  HWasterPrice decimal(28,10) NOT NULL DEFAULT 0,
  HWasterMoney decimal(28,10) NOT NULL DEFAULT 0,
  HQualityRate decimal(28,10) NOT NULL DEFAULT 0,
  HSecUnitQty1 decimal(28,10) NOT NULL DEFAULT 0,
  HSecUnitRate1 decimal(28,10) NOT NULL DEFAULT 0,
  HSecUnitQty2 decimal(28,10) NOT NULL DEFAULT 0,
  HSecUnitRate2 decimal(28,10) NOT NULL DEFAULT 0,
  HUsingQty decimal(28,10) NOT NULL DEFAULT 0,
  HSelfBadCount decimal(28,10) NOT NULL DEFAULT 0,
  HPreBadCount decimal(28,10) NOT NULL DEFAULT 0,
  HPayMentQty decimal(28,10) NOT NULL DEFAULT 0,
  HOtherDeduct decimal(28,10) NOT NULL DEFAULT 0,
  HRelPay decimal(28,10) NOT NULL DEFAULT 0,
  HOtherItem1 varchar(255),
  HOtherItem2 varchar(255),
  HOtherItem3 varchar(255),
  HOtherItem4 varchar(255),
  HOtherItem5 varchar(255),
  HPackType varchar(255),
  HCheckEmpID bigint NOT NULL DEFAULT 0,
  HProcPlanInterID bigint NOT NULL DEFAULT 0,
  HProcPlanEntryID bigint NOT NULL DEFAULT 0,
  HProcPlanBillNo varchar(255),
  HICMOInterID bigint NOT NULL DEFAULT 0,
  HICMOBillNo varchar(255),
  HSeOrderInterID bigint NOT NULL DEFAULT 0,
  HSeOrderEntryID bigint NOT NULL DEFAULT 0,
  HSeOrderBillNo varchar(255),
  PRIMARY KEY (HInterID, HEntryID)
);

-- 月度人均产值表
CREATE OR REPLACE TABLE Xs_MonthAvgValueBillMain (
  HInterID bigint NOT NULL,
  HBillNo varchar(255),
  HDate datetime,
  HYear int NOT NULL DEFAULT 0,
  HPeriod int NOT NULL DEFAULT 0,
  HCheckItemNowID bigint NOT NULL DEFAULT 0,
  HCheckItemNextID bigint NOT NULL DEFAULT 0,
  HCheckFlowID bigint NOT NULL DEFAULT 0,
  HRemark varchar(255),
  HBillStatus int NOT NULL DEFAULT 0,
  HBillType varchar(255),
  HBillSubType varchar(255),
  HMaker varchar(255),
  HMakeDate datetime,
  HUpDateDate datetime,
  HUpDater varchar(255),
  HBackDate datetime,
  HBacker varchar(255),
  HCheckDate datetime,
  HChecker varchar(255),
  HCloseDate datetime,
  HCloseMan varchar(255),
  HDeleteDate datetime,
  HDeleteMan varchar(255),
  HCloseType tinyint(1) NOT NULL DEFAULT 0,
  HExplanation varchar(255),
  HInnerBillNo varchar(255),
  HQty decimal(28,10) NOT NULL DEFAULT 0,
  HRate decimal(28,10) NOT NULL DEFAULT 0,
  PRIMARY KEY (HInterID)
);
CREATE OR REPLACE TABLE Xs_MonthAvgValueBillSub (
  HInterID bigint NOT NULL,
  HEntryID bigint NOT NULL,
  HSourceInterID bigint NOT NULL DEFAULT 0,
  HSourceEntryID bigint NOT NULL DEFAULT 0,
  HSourceBillType varchar(255),
  HSourceBillNo varchar(255),
  HRelationQty decimal(28,10) NOT NULL DEFAULT 0,
  HRelationMoney decimal(28,10) NOT NULL DEFAULT 0,
  HCloseMan varchar(255),
  HCloseType tinyint(1) NOT NULL DEFAULT 0,
  HEntryCloseDate datetime,
  HRemark varchar(255),
  HValueID bigint NOT NULL DEFAULT 0,
  HSumValue decimal(28,10) NOT NULL DEFAULT 0,
  HQty_JJG decimal(28,10) NOT NULL DEFAULT 0,
  HQty_ZP decimal(28,10) NOT NULL DEFAULT 0,
  HQty_CJJS decimal(28,10) NOT NULL DEFAULT 0,
  HQty_ZZYB decimal(28,10) NOT NULL DEFAULT 0,
  HQty_ZZSB decimal(28,10) NOT NULL DEFAULT 0,
  HQty_BMCL decimal(28,10) NOT NULL DEFAULT 0,
  HQty_CK decimal(28,10) NOT NULL DEFAULT 0,
  HQty_JH decimal(28,10) NOT NULL DEFAULT 0,
  HQty_JY decimal(28,10) NOT NULL DEFAULT 0,
  HQty_JS decimal(28,10) NOT NULL DEFAULT 0,
  HQty_GY decimal(28,10) NOT NULL DEFAULT 0,
  HlineTotal decimal(28,10) NOT NULL DEFAULT 0,
  HAvgValue decimal(28,10) NOT NULL DEFAULT 0,
  HQty_GLFT decimal(28,10) NOT NULL DEFAULT 0,
  HSumTotal decimal(28,10) NOT NULL DEFAULT 0,
  HAvgValue2 decimal(28,10) NOT NULL DEFAULT 0,
  PRIMARY KEY (HInterID, HEntryID)
);

-- 发货通知单
CREATE OR REPLACE TABLE Xs_SeOutStockBillMain (
  HInterID bigint NOT NULL,
  HBillNo varchar(255),
  HDate datetime,
  HYear int NOT NULL DEFAULT 0,
  HPeriod int NOT NULL DEFAULT 0,
  HCheckItemNowID bigint NOT NULL DEFAULT 0,
  HCheckItemNextID bigint NOT NULL DEFAULT 0,
  HCheckFlowID bigint NOT NULL DEFAULT 0,
  HRemark varchar(255),
  HBillStatus int NOT NULL DEFAULT 0,
  HBillType varchar(255),
  HBillSubType varchar(255),
  HMaker varchar(255),
  HMakeDate datetime,
  HUpDateDate datetime,
  HUpDater varchar(255),
  HBackDate datetime,
  HBacker varchar(255),
  HCheckDate datetime,
  HChecker varchar(255),
  HCloseDate datetime,
  HCloseMan varchar(255),
  HDeleteDate datetime,
  HDeleteMan varchar(255),
  HCloseType tinyint(1) NOT NULL DEFAULT 0,
  HAddress varchar(255),
  HSSID bigint NOT NULL DEFAULT 0,
  HCusID bigint NOT NULL DEFAULT 0,
  HWHID bigint NOT NULL DEFAULT 0,
  HCurID bigint NOT NULL DEFAULT 0,
  HExRate decimal(28,10) NOT NULL DEFAULT 0,
  HEmpID bigint NOT NULL DEFAULT 0,
  HMangerID bigint NOT NULL DEFAULT 0,
  HDeptID bigint NOT NULL DEFAULT 0,
  HExplanation varchar(255),
  HInnerBillNo varchar(255),
  PRIMARY KEY (HInterID)
);
CREATE OR REPLACE TABLE Xs_SeOutStockBillSub (
  HInterID bigint NOT NULL,
  HEntryID bigint NOT NULL,
  HSourceInterID bigint NOT NULL DEFAULT 0,
  HSourceEntryID bigint NOT NULL DEFAULT 0,
  HSourceBillType varchar(255),
  HSourceBillNo varchar(255),
  HRelationQty decimal(28,10) NOT NULL DEFAULT 0,
  HRelationMoney decimal(28,10) NOT NULL DEFAULT 0,
  HCloseMan varchar(255),
  HCloseType tinyint(1) NOT NULL DEFAULT 0,
  HEntryCloseDate datetime,
  HRemark varchar(255),
  HMaterID bigint NOT NULL DEFAULT 0,
  HUnitID bigint NOT NULL DEFAULT 0,
  HQty decimal(28,10) NOT NULL DEFAULT 0,
  HPrice decimal(28,10) NOT NULL DEFAULT 0,
  HMoney decimal(28,10) NOT NULL DEFAULT 0,
  HWHID bigint NOT NULL DEFAULT 0,
  HSeOrderInterID bigint NOT NULL DEFAULT 0,
  HSeOrderEntryID bigint NOT NULL DEFAULT 0,
  HSeOrderBillNo varchar(255),
  PRIMARY KEY (HInterID, HEntryID)
);

-- 领料申请单
CREATE OR REPLACE TABLE Kf_MateOutRequestBillMain (
  HInterID bigint NOT NULL,
  HBillNo varchar(255),
  HDate datetime,
  HYear int NOT NULL DEFAULT 0,
  HPeriod int NOT NULL DEFAULT 0,
  HCheckItemNowID bigint NOT NULL DEFAULT 0,
  HCheckItemNextID bigint NOT NULL DEFAULT 0,
  HCheckFlowID bigint NOT NULL DEFAULT 0,
  HRemark varchar(255),
  HBillStatus int NOT NULL DEFAULT 0,
  HBillType varchar(255),
  HBillSubType varchar(255),
  HMaker varchar(255),
  HMakeDate datetime,
  HUpDateDate datetime,
  HUpDater varchar(255),
  HBackDate datetime,
  HBacker varchar(255),
  HCheckDate datetime,
  HChecker varchar(255),
  HCloseDate datetime,
  HCloseMan varchar(255),
  HDeleteDate datetime,
  HDeleteMan varchar(255),
  HCloseType tinyint(1) NOT NULL DEFAULT 0,
  HEmpID bigint NOT NULL DEFAULT 0,
  HManagerID bigint NOT NULL DEFAULT 0,
  HSecManagerID bigint NOT NULL DEFAULT 0,
  HKeeperID bigint NOT NULL DEFAULT 0,
  HDeptID bigint NOT NULL DEFAULT 0,
  HExplanation varchar(255),
  HInnerBillNo varchar(255),
  HICCard varchar(255),
  PRIMARY KEY (HInterID)
);
CREATE OR REPLACE TABLE Kf_MateOutRequestBillSub (
  HInterID bigint NOT NULL,
  HEntryID bigint NOT NULL,
  HSourceInterID bigint NOT NULL DEFAULT 0,
  HSourceEntryID bigint NOT NULL DEFAULT 0,
  HSourceBillType varchar(255),
  HSourceBillNo varchar(255),
  HRelationQty decimal(28,10) NOT NULL DEFAULT 0,
  HRelationMoney decimal(28,10) NOT NULL DEFAULT 0,
  HCloseMan varchar(255),
  HCloseType tinyint(1) NOT NULL DEFAULT 0,
  HEntryCloseDate datetime,
  HRemark varchar(255),
  HMaterID bigint NOT NULL DEFAULT 0,
  HUnitID bigint NOT NULL DEFAULT 0,
  HQty decimal(28,10) NOT NULL DEFAULT 0,
  HPrice decimal(28,10) NOT NULL DEFAULT 0,
  HMoney decimal(28,10) NOT NULL DEFAULT 0,
  HWHID bigint NOT NULL DEFAULT 0,
  HDate datetime,
  HPOOrderInterID bigint NOT NULL DEFAULT 0,
  HPOOrderEntryID bigint NOT NULL DEFAULT 0,
  HPOOrderBillNo varchar(255),
  HICMOInterID bigint NOT NULL DEFAULT 0,
  HICMOEntryID bigint NOT NULL DEFAULT 0,
  HICMOBillNo varchar(255),
  PRIMARY KEY (HInterID, HEntryID)
);

-- 生产计划排程：每个生产任务单、分割号、工序、班组的派工人员
CREATE OR REPLACE TABLE Sc_ICMOSortBill_Group (
  HICMOInterID bigint NOT NULL DEFAULT 0,
  HICMOBillNo varchar(255),
  HSplitNO varchar(255),
  HMaterID bigint NOT NULL DEFAULT 0,
  HSourceID bigint NOT NULL DEFAULT 0,
  HGroupID bigint NOT NULL DEFAULT 0,
  HEmpID bigint NOT NULL DEFAULT 0
);

-- 生产计划排程列表：每个生产任务单、分割号的派工（表 Sc_ICMOSortBill_Group 属生产单据）；日期为K3生产任务单的计划开工日期，排程表不记状态
CREATE OR REPLACE VIEW h_v_Sc_ICMOSortBillList AS
SELECT g.HICMOInterID AS HMainID, g.HICMOBillNo AS 生产任务单号, g.HSplitNO AS 分割号, g.HGroupID,
  m.FPlanCommitDate AS 日期, '' AS 备料状态, '' AS 执行确认
FROM Sc_ICMOSortBill_Group g LEFT JOIN k3.ICMO m ON m.FInterID = g.HICMOInterID;

-- 生产质量汇报单明细表
CREATE OR REPLACE TABLE Sc_QualityReportBillSub_WMS (
  HInterID bigint NOT NULL PRIMARY KEY,
  HQualityReportEntryID bigint NOT NULL DEFAULT 0,
  HBillType varchar(255),
  HReportType bigint NOT NULL DEFAULT 0,
  HBadReasonID bigint NOT NULL DEFAULT 0,
  HWasterReasonID bigint NOT NULL DEFAULT 0,
  HBarCode varchar(255),
  HAddr varchar(255),
  HMaker varchar(255),
  HMakeDate datetime,
  HSourceInterID bigint NOT NULL DEFAULT 0,
  HSourceEntryID bigint NOT NULL DEFAULT 0,
  HSourceBillNo varchar(255),
  HSourceBillType varchar(255),
  HRelationInterID bigint NOT NULL DEFAULT 0,
  HRelationEntryID bigint NOT NULL DEFAULT 0,
  HRelationBillNo varchar(255)
);

-- 需求评审会签表：部门经理、财务经理、总经理、生产依次会签
CREATE OR REPLACE TABLE Xs_SeSampleBill_Extend (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HBillNo varchar(255),
  HCusNumber varchar(255),
  HSelType varchar(255),
  HReceiveStatus varchar(255),
  HReceiveMoney decimal(28,10) NOT NULL DEFAULT 0,
  HRequester varchar(255),
  HRequesterDate datetime,
  HRequesterNote varchar(255),
  HStatus int NOT NULL DEFAULT 0,
  HBacker varchar(255),
  HBackDate datetime,
  HManager varchar(255),
  HManagerDate datetime,
  HManagerNote varchar(255),
  HAccManager varchar(255),
  HAccManagerDate datetime,
  HAccManagerNote varchar(255),
  HLstManager varchar(255),
  HLstManagerDate datetime,
  HLstManagerNote varchar(255),
  HProdMan varchar(255),
  HProdManDate datetime,
  HProdManNote varchar(255)
);

-- 发货评审会签表：财务经理、总经理依次会签
CREATE OR REPLACE TABLE A3_SellOutBill_CheckExtend (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HBillNo varchar(255),
  HCusNumber varchar(255),
  HReceiveStatus varchar(255),
  HReceiveType varchar(255),
  HReceiveMoney decimal(28,10) NOT NULL DEFAULT 0,
  HRequester varchar(255),
  HRequesterDate datetime,
  HRequesterNote varchar(255),
  HStatus int NOT NULL DEFAULT 0,
  HBacker varchar(255),
  HBackDate datetime,
  HAccManager varchar(255),
  HAccManagerDate datetime,
  HAccManagerNote varchar(255),
  HLstManager varchar(255),
  HLstManagerDate datetime,
  HLstManagerNote varchar(255)
);

-- 领料申请单的卡号
CREATE OR REPLACE TABLE Kf_MateOutRequestCardNo (
  HInterID bigint NOT NULL,
  HCardNo varchar(255),
  HUsed tinyint(1) NOT NULL DEFAULT 0
);

-- 出入库条码临时表
CREATE OR REPLACE TABLE KF_PonderationBillMain_Temp (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HInterID bigint NOT NULL DEFAULT 0,
  HBillType varchar(255),
  HBarCode varchar(255),
  HMaterID bigint NOT NULL DEFAULT 0,
  HProcID bigint NOT NULL DEFAULT 0,
  HWhID bigint NOT NULL DEFAULT 0,
  HSCWHID bigint NOT NULL DEFAULT 0,
  HStockPlaceID bigint NOT NULL DEFAULT 0,
  HOutStockPlaceID bigint NOT NULL DEFAULT 0,
  HGroupID bigint NOT NULL DEFAULT 0,
  HQty decimal(28,10) NOT NULL DEFAULT 0,
  HPieceQty decimal(28,10) NOT NULL DEFAULT 0,
  HAddr varchar(255),
  HSourceBillType varchar(255),
  HSourceInterID bigint NOT NULL DEFAULT 0,
  HSourceEntryID bigint NOT NULL DEFAULT 0
);

-- 移库单（报废申请单审核时生成）
CREATE OR REPLACE TABLE Kf_MoveStockBillMain (
  HInterID bigint NOT NULL PRIMARY KEY,
  HBillNo varchar(255),
  HBillType varchar(255),
  HDate datetime,
  HDeptID bigint NOT NULL DEFAULT 0,
  HEmpID bigint NOT NULL DEFAULT 0,
  HWHID bigint NOT NULL DEFAULT 0,
  HSCWHID bigint NOT NULL DEFAULT 0,
  HMaker varchar(255),
  HMakeDate datetime
);
CREATE OR REPLACE TABLE Kf_MoveStockBillSub (
  HInterID bigint NOT NULL,
  HEntryID bigint NOT NULL,
  HMaterID bigint NOT NULL DEFAULT 0,
  HUnitID bigint NOT NULL DEFAULT 0,
  HBatchNo varchar(255),
  HQty decimal(28,10) NOT NULL DEFAULT 0,
  HPrice decimal(28,10) NOT NULL DEFAULT 0,
  HMoney decimal(28,10) NOT NULL DEFAULT 0,
  HSourceInterID bigint NOT NULL DEFAULT 0,
  HSourceEntryID bigint NOT NULL DEFAULT 0,
  HSourceBillNo varchar(255),
  HSourceBillType varchar(255),
  PRIMARY KEY (HInterID, HEntryID)
);

-- 工序移动单（工序汇报单审核时按分录生成）
CREATE OR REPLACE TABLE Sc_ProcProdMoveBillMain (
  HInterID bigint NOT NULL PRIMARY KEY,
  HBillNo varchar(255),
  HBillType varchar(255),
  HDate datetime,
  HICMOInterID bigint NOT NULL DEFAULT 0,
  HICMOBillNo varchar(255),
  HDeptID bigint NOT NULL DEFAULT 0,
  HGroupID bigint NOT NULL DEFAULT 0,
  HMaker varchar(255),
  HMakeDate datetime
);
CREATE OR REPLACE TABLE Sc_ProcProdMoveBillSub (
  HInterID bigint NOT NULL,
  HEntryID bigint NOT NULL,
  HMaterID bigint NOT NULL DEFAULT 0,
  HProcID bigint NOT NULL DEFAULT 0,
  HEmpID bigint NOT NULL DEFAULT 0,
  HQty decimal(28,10) NOT NULL DEFAULT 0,
  HSourceInterID bigint NOT NULL DEFAULT 0,
  HSourceEntryID bigint NOT NULL DEFAULT 0,
  HSourceBillNo varchar(255),
  HSourceBillType varchar(255),
  PRIMARY KEY (HInterID, HEntryID)
);

-- 领料申请单列表：一行一个分录
CREATE OR REPLACE VIEW h_v_Kf_MateOutRequestBillList AS
SELECT m.HInterID AS hmainid, s.HEntryID AS hsubid, m.HBillNo AS 单据号, m.HBillType, m.HDate AS 日期,
  s.HMaterID, s.HUnitID, s.HQty AS 数量, s.HWHID, m.HMaker AS 制单人, ifnull(m.HChecker, '') AS 审核人,
  ifnull(m.HCloseMan, '') AS 关闭人
FROM Kf_MateOutRequestBillMain m LEFT JOIN Kf_MateOutRequestBillSub s ON s.HInterID = m.HInterID;

-- 出入库条码临时表，带物料代码和名称
CREATE OR REPLACE VIEW h_v_KF_PonderationBillMain_Temp AS
SELECT t.*, i.FNumber AS HMaterNumber, i.FName AS HMaterName
FROM KF_PonderationBillMain_Temp t LEFT JOIN k3.t_ICItem i ON i.FItemID = t.HMaterID;

-- K3 单据的客户和条码：条码临时表按 HInterID 接 K3 出库单，再接客户
CREATE OR REPLACE VIEW h_v_K3_GetCusAndBarCodeList AS
SELECT t.HInterID, t.HBillType, b.FBillNo AS HBillNo, b.FSupplyID AS HCusID, c.FNumber AS HCusNumber, c.FName AS HCusName,
  t.HBarCode, t.HMaterID, i.FNumber AS HMaterNumber, i.FName AS HMaterName, t.HQty
FROM KF_PonderationBillMain_Temp t
  JOIN k3.ICStockBill b ON b.FInterID = t.HInterID
  LEFT JOIN k3.t_Organization c ON c.FItemID = b.FSupplyID
  LEFT JOIN k3.t_ICItem i ON i.FItemID = t.HMaterID;

-- A3 发货单列表：一行一个分录，HCheckerID 为未退回的发货评审会签表
CREATE OR REPLACE VIEW h_v_Kf_SellOutBillList_A3 AS
SELECT m.HMainID AS hmainid, e.HSubID AS hsubid, m.HDate AS 日期, m.HBillNo AS 单据号, m.HRemark AS 表头备注,
  m.HCusNumber AS 客户代码, m.HEmpNumber AS 业务员代码, m.HDeptNumber AS 部门代码,
  ifnull((SELECT max(c.HItemID) FROM A3_SellOutBill_CheckExtend c WHERE c.HBillNo = m.HBillNo AND ifnull(c.HBacker, '') = ''), 0) AS HCheckerID,
  m.HInnerBillNo AS 内部编号, e.HRemark AS 表体备注, e.HMaterNumber AS 物料代码, e.HUnitNumber AS 计量单位代码,
  e.HQty AS 实发数量, e.HQtyMust AS 应发数量, e.HPrice AS 单价, e.HMoney AS 金额, e.HWHNumber AS 发货仓库代码
FROM a3.SellOutBill m JOIN a3.SellOutBillEntry e ON e.HMainID = m.HMainID;

DELIMITER $$

-- 报废申请单审核：按申请单生成移库单，从生产仓库（HSCWHID）移到报废仓库（HWHID）
CREATE OR REPLACE PROCEDURE h_p_Kf_MoveStockBill_Add(IN lngInterID bigint, IN lngNewInterID bigint, IN sNewBillNo varchar(255), IN sUser varchar(255))
BEGIN
  INSERT INTO Kf_MoveStockBillMain (HInterID, HBillNo, HBillType, HDate, HDeptID, HEmpID, HWHID, HSCWHID, HMaker, HMakeDate)
  SELECT lngNewInterID, sNewBillNo, '1207', CURDATE(), m.HDeptID, m.HEmpID, m.HWHID, m.HSCWHID, sUser, NOW()
  FROM Sc_MateWasterRequestBillMain m WHERE m.HInterID = lngInterID;
  INSERT INTO Kf_MoveStockBillSub (HInterID, HEntryID, HMaterID, HUnitID, HBatchNo, HQty, HPrice, HMoney,
    HSourceInterID, HSourceEntryID, HSourceBillNo, HSourceBillType)
  SELECT lngNewInterID, s.HEntryID, s.HMaterID, s.HUnitID, s.HBatchNo, s.HQty, s.HPrice, s.HMoney,
    s.HInterID, s.HEntryID, m.HBillNo, m.HBillType
  FROM Sc_MateWasterRequestBillSub s JOIN Sc_MateWasterRequestBillMain m ON m.HInterID = s.HInterID
  WHERE s.HInterID = lngInterID;
END$$

-- 工序汇报单审核：按汇报单的一条分录生成一张工序移动单
CREATE OR REPLACE PROCEDURE h_p_Sc_ProcProdMoveBill_Add(IN lngInterID bigint, IN lngEntryID bigint, IN lngNewInterID bigint, IN sNewBillNo varchar(255), IN sUser varchar(255))
BEGIN
  INSERT INTO Sc_ProcProdMoveBillMain (HInterID, HBillNo, HBillType, HDate, HICMOInterID, HICMOBillNo, HDeptID, HGroupID, HMaker, HMakeDate)
  SELECT lngNewInterID, sNewBillNo, '3771', CURDATE(), m.HICMOInterID, m.HICMOBillNo, m.HDeptID, m.HGroupID, sUser, NOW()
  FROM Sc_ProcessReportMain m WHERE m.HInterID = lngInterID;
  INSERT INTO Sc_ProcProdMoveBillSub (HInterID, HEntryID, HMaterID, HProcID, HEmpID, HQty, HSourceInterID, HSourceEntryID, HSourceBillNo, HSourceBillType)
  SELECT lngNewInterID, 1, s.HMaterID, s.HProcID, s.HEmpID, s.HQty, s.HInterID, s.HEntryID, m.HBillNo, m.HBillType
  FROM Sc_ProcessReportSub s JOIN Sc_ProcessReportMain m ON m.HInterID = s.HInterID
  WHERE s.HInterID = lngInterID AND s.HEntryID = lngEntryID;
END$$

-- 需求评审会签表的下一审核人：依次为 HManager、HAccManager、HLstManager、HProdMan；HStatus 为已会签数。
-- 成功返回 99 和下一审核人（都已会签时为空），会签表不存在返回 0 和提示
CREATE OR REPLACE PROCEDURE h_p_GetNextChecker_SeSample(IN sBillNo varchar(255))
BEGIN
  DECLARE lngItemID bigint DEFAULT NULL;
  DECLARE iStatus int DEFAULT 0;
  SELECT e.HItemID,
    (ifnull(e.HManager, '') <> '') + (ifnull(e.HAccManager, '') <> '') + (ifnull(e.HLstManager, '') <> '') + (ifnull(e.HProdMan, '') <> '')
    INTO lngItemID, iStatus
  FROM Xs_SeSampleBill_Extend e WHERE e.HBillNo = sBillNo AND ifnull(e.HBacker, '') = '' ORDER BY e.HItemID DESC LIMIT 1;
  IF lngItemID IS NULL THEN
    SELECT 0 AS HResult, '需求评审会签表不存在！' AS HMessage;
  ELSE
    UPDATE Xs_SeSampleBill_Extend SET HStatus = iStatus WHERE HItemID = lngItemID;
    SELECT 99 AS HResult, ELT(iStatus + 1, 'HManager', 'HAccManager', 'HLstManager', 'HProdMan', '') AS HNextChecker;
  END IF;
END$$

-- 需求评审会签：sCheckItem 为会签栏（HManager、HAccManager、HLstManager、HProdMan），写入审核人、日期和意见，
-- 并记下收款金额；会签表或会签栏不存在时不返回行
CREATE OR REPLACE PROCEDURE h_p_Xs_SeSampleBill_Extend_Check(IN sBillNo varchar(255), IN dMoney decimal(28,10), IN sCheckItem varchar(255), IN sNote varchar(255), IN sUser varchar(255))
BEGIN
  UPDATE Xs_SeSampleBill_Extend SET HReceiveMoney = dMoney,
    HManager = IF(sCheckItem = 'HManager', sUser, HManager),
    HManagerDate = IF(sCheckItem = 'HManager', NOW(), HManagerDate),
    HManagerNote = IF(sCheckItem = 'HManager', sNote, HManagerNote),
    HAccManager = IF(sCheckItem = 'HAccManager', sUser, HAccManager),
    HAccManagerDate = IF(sCheckItem = 'HAccManager', NOW(), HAccManagerDate),
    HAccManagerNote = IF(sCheckItem = 'HAccManager', sNote, HAccManagerNote),
    HLstManager = IF(sCheckItem = 'HLstManager', sUser, HLstManager),
    HLstManagerDate = IF(sCheckItem = 'HLstManager', NOW(), HLstManagerDate),
    HLstManagerNote = IF(sCheckItem = 'HLstManager', sNote, HLstManagerNote),
    HProdMan = IF(sCheckItem = 'HProdMan', sUser, HProdMan),
    HProdManDate = IF(sCheckItem = 'HProdMan', NOW(), HProdManDate),
    HProdManNote = IF(sCheckItem = 'HProdMan', sNote, HProdManNote)
  WHERE HBillNo = sBillNo AND ifnull(HBacker, '') = ''
    AND sCheckItem IN ('HManager', 'HAccManager', 'HLstManager', 'HProdMan');
  IF ROW_COUNT() > 0 THEN
    SELECT '审核成功！' AS HMessage;
  ELSE
    SELECT '' AS HMessage FROM DUAL WHERE 1 = 0;
  END IF;
END$$

-- 发货评审会签表的下一审核人：依次为 HAccManager、HLstManager；其余同 h_p_GetNextChecker_SeSample
CREATE OR REPLACE PROCEDURE h_p_GetNextChecker_SellOut(IN sBillNo varchar(255))
BEGIN
  DECLARE lngItemID bigint DEFAULT NULL;
  DECLARE iStatus int DEFAULT 0;
  SELECT e.HItemID, (ifnull(e.HAccManager, '') <> '') + (ifnull(e.HLstManager, '') <> '')
    INTO lngItemID, iStatus
  FROM A3_SellOutBill_CheckExtend e WHERE e.HBillNo = sBillNo AND ifnull(e.HBacker, '') = '' ORDER BY e.HItemID DESC LIMIT 1;
  IF lngItemID IS NULL THEN
    SELECT 0 AS HResult, '发货评审会签表不存在！' AS HMessage;
  ELSE
    UPDATE A3_SellOutBill_CheckExtend SET HStatus = iStatus WHERE HItemID = lngItemID;
    SELECT 99 AS HResult, ELT(iStatus + 1, 'HAccManager', 'HLstManager', '') AS HNextChecker;
  END IF;
END$$

-- 发货评审会签：sCheckItem 为会签栏（HAccManager、HLstManager），写入审核人、给定日期和意见；
-- 会签表或会签栏不存在时不返回行
CREATE OR REPLACE PROCEDURE h_p_A3_SellOutBillExtend_Check(IN sBillNo varchar(255), IN dDate datetime, IN sCheckItem varchar(255), IN sNote varchar(255), IN sUser varchar(255))
BEGIN
  UPDATE A3_SellOutBill_CheckExtend SET
    HAccManager = IF(sCheckItem = 'HAccManager', sUser, HAccManager),
    HAccManagerDate = IF(sCheckItem = 'HAccManager', dDate, HAccManagerDate),
    HAccManagerNote = IF(sCheckItem = 'HAccManager', sNote, HAccManagerNote),
    HLstManager = IF(sCheckItem = 'HLstManager', sUser, HLstManager),
    HLstManagerDate = IF(sCheckItem = 'HLstManager', dDate, HLstManagerDate),
    HLstManagerNote = IF(sCheckItem = 'HLstManager', sNote, HLstManagerNote)
  WHERE HBillNo = sBillNo AND ifnull(HBacker, '') = ''
    AND sCheckItem IN ('HAccManager', 'HLstManager');
  IF ROW_COUNT() > 0 THEN
    SELECT '审核成功！' AS HMessage;
  ELSE
    SELECT '' AS HMessage FROM DUAL WHERE 1 = 0;
  END IF;
END$$

DELIMITER ;
