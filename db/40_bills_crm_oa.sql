-- The program's own database (HDB): CRM, office, HR, pay, payables, purchasing and cost bills I (issue 6): their tables, the schedule list view and the procedures they call.
USE hdb;

-- 客户投诉判定单
CREATE OR REPLACE TABLE Crm_CusAppealResultBillMain (
  HYear bigint NOT NULL DEFAULT 0,
  HPeriod bigint NOT NULL DEFAULT 0,
  HBillType varchar(255),
  HBillSubType varchar(255),
  HInterID bigint NOT NULL,
  HDate datetime,
  HBillNo varchar(255),
  HBillStatus int NOT NULL DEFAULT 0,
  HCheckItemNowID bigint NOT NULL DEFAULT 0,
  HCheckItemNextID bigint NOT NULL DEFAULT 0,
  HCheckFlowID bigint NOT NULL DEFAULT 0,
  HRemark varchar(255),
  HBackDate datetime,
  HBacker varchar(255),
  HCheckDate datetime,
  HChecker varchar(255),
  HMaker varchar(255),
  HMakeDate datetime,
  HUpDateDate datetime,
  HUpDater varchar(255),
  HCloseDate datetime,
  HCloseMan varchar(255),
  HCloseType tinyint(1) NOT NULL DEFAULT 0,
  HDeleteDate datetime,
  HDeleteMan varchar(255),
  HManagerID bigint NOT NULL DEFAULT 0,
  HArtEmpID bigint NOT NULL DEFAULT 0,
  HEmpID bigint NOT NULL DEFAULT 0,
  HUseTime decimal(28,10) NOT NULL DEFAULT 0,
  HMaterID bigint NOT NULL DEFAULT 0,
  HUnitID bigint NOT NULL DEFAULT 0,
  HQty decimal(28,10) NOT NULL DEFAULT 0,
  HPrice decimal(28,10) NOT NULL DEFAULT 0,
  HMoney decimal(28,10) NOT NULL DEFAULT 0,
  HLev varchar(255),
  HWorkedProc varchar(255),
  HBatchNo varchar(255),
  HWorkedResult varchar(255),
  HSourceInterID bigint NOT NULL DEFAULT 0,
  HSourceEntryID bigint NOT NULL DEFAULT 0,
  HSourceBillType varchar(255),
  HSourceBillNo varchar(255),
  HRelationQty decimal(28,10) NOT NULL DEFAULT 0,
  HRelationMoney decimal(28,10) NOT NULL DEFAULT 0,
  PRIMARY KEY (HInterID)
);
CREATE OR REPLACE TABLE Crm_CusAppealResultBillSub (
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
  HBadReasonID bigint NOT NULL DEFAULT 0,
  HDeptID bigint NOT NULL DEFAULT 0,
  HGroupID bigint NOT NULL DEFAULT 0,
  HReasonNote varchar(255),
  PRIMARY KEY (HInterID, HEntryID)
);

-- 客户纪念日
CREATE OR REPLACE TABLE Crm_CusCommemorateBillMain (
  HInterID bigint NOT NULL,
  HBillNo varchar(255),
  HDate datetime,
  HYear bigint NOT NULL DEFAULT 0,
  HPeriod bigint NOT NULL DEFAULT 0,
  HRemark varchar(255),
  HContext varchar(255),
  HManager varchar(255),
  HCusID bigint NOT NULL DEFAULT 0,
  HLinkManID bigint NOT NULL DEFAULT 0,
  HCommemorateType varchar(255),
  HDateType varchar(255),
  HCommemorateDate datetime,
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
  PRIMARY KEY (HInterID)
);
CREATE OR REPLACE TABLE Crm_CusCommemorateBillSub (
  HInterID bigint NOT NULL,
  HEntryID bigint NOT NULL,
  HRemark varchar(255),
  PRIMARY KEY (HInterID, HEntryID)
);

-- 服务记录单
CREATE OR REPLACE TABLE Crm_CusServiceBillMain (
  HInterID bigint NOT NULL,
  HBillNo varchar(255),
  HDate datetime,
  HYear bigint NOT NULL DEFAULT 0,
  HPeriod bigint NOT NULL DEFAULT 0,
  HContext varchar(255),
  HManager bigint NOT NULL DEFAULT 0,
  HManagerNumber varchar(255),
  HCusID bigint NOT NULL DEFAULT 0,
  HCusNumber varchar(255),
  HLinkManID bigint NOT NULL DEFAULT 0,
  HServiceType varchar(255),
  HServiceWay varchar(255),
  HBeginDate datetime,
  HEndDate datetime,
  HUseTime decimal(28,10) NOT NULL DEFAULT 0,
  HServiceStatus varchar(255),
  HServiceContent varchar(255),
  HCusFeedback varchar(255),
  HRemark varchar(255),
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
  PRIMARY KEY (HInterID)
);
CREATE OR REPLACE TABLE Crm_CusServiceBillSub (
  HInterID bigint NOT NULL,
  HEntryID bigint NOT NULL,
  HRemark varchar(255),
  PRIMARY KEY (HInterID, HEntryID)
);

-- 客户满意度调查单
CREATE OR REPLACE TABLE Crm_CusServiceSurveyBillMain (
  HYear bigint NOT NULL DEFAULT 0,
  HPeriod bigint NOT NULL DEFAULT 0,
  HBillType varchar(255),
  HBillSubType varchar(255),
  HInterID bigint NOT NULL,
  HDate datetime,
  HBillNo varchar(255),
  HBillStatus int NOT NULL DEFAULT 0,
  HCheckItemNowID bigint NOT NULL DEFAULT 0,
  HCheckItemNextID bigint NOT NULL DEFAULT 0,
  HCheckFlowID bigint NOT NULL DEFAULT 0,
  HRemark varchar(255),
  HBackDate datetime,
  HBacker varchar(255),
  HCheckDate datetime,
  HChecker varchar(255),
  HMaker varchar(255),
  HMakeDate datetime,
  HUpDateDate datetime,
  HUpDater varchar(255),
  HCloseDate datetime,
  HCloseMan varchar(255),
  HCloseType tinyint(1) NOT NULL DEFAULT 0,
  HDeleteDate datetime,
  HDeleteMan varchar(255),
  HEmpID bigint NOT NULL DEFAULT 0,
  HDeptID bigint NOT NULL DEFAULT 0,
  HSurveyNote varchar(255),
  HSumMark bigint NOT NULL DEFAULT 0,
  HMaxMark bigint NOT NULL DEFAULT 0,
  HMinMark bigint NOT NULL DEFAULT 0,
  HAvgMark bigint NOT NULL DEFAULT 0,
  HSumQuestion bigint NOT NULL DEFAULT 0,
  HUsequestion bigint NOT NULL DEFAULT 0,
  PRIMARY KEY (HInterID)
);
CREATE OR REPLACE TABLE Crm_CusServiceSurveyBillSub (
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
  HSurveyEmpID bigint NOT NULL DEFAULT 0,
  HSurveyDate datetime,
  HSurveyCusID bigint NOT NULL DEFAULT 0,
  HAnswerMan varchar(255),
  HUseFlag tinyint(1) NOT NULL DEFAULT 0,
  HSurveyMark bigint NOT NULL DEFAULT 0,
  HSurveyStatus varchar(255),
  PRIMARY KEY (HInterID, HEntryID)
);

-- 客户档案
CREATE OR REPLACE TABLE Crm_CustomerFileMain (
  HYear bigint NOT NULL DEFAULT 0,
  HPeriod bigint NOT NULL DEFAULT 0,
  HBillType varchar(255),
  HBillSubType varchar(255),
  HInterID bigint NOT NULL,
  HDate datetime,
  HBillNo varchar(255),
  HBillStatus int NOT NULL DEFAULT 0,
  HCheckItemNowID bigint NOT NULL DEFAULT 0,
  HCheckItemNextID bigint NOT NULL DEFAULT 0,
  HCheckFlowID bigint NOT NULL DEFAULT 0,
  HRemark varchar(255),
  HBackDate datetime,
  HBacker varchar(255),
  HCheckDate datetime,
  HChecker varchar(255),
  HMaker varchar(255),
  HMakeDate datetime,
  HUpDateDate datetime,
  HUpDater varchar(255),
  HCloseDate datetime,
  HCloseMan varchar(255),
  HCloseType tinyint(1) NOT NULL DEFAULT 0,
  HDeleteDate datetime,
  HDeleteMan varchar(255),
  HCusID bigint NOT NULL DEFAULT 0,
  HNumber varchar(255),
  HName varchar(255),
  HHelpCode varchar(255),
  HShortName varchar(255),
  HComSortID bigint NOT NULL DEFAULT 0,
  HFoundDate datetime,
  HCusTypeID bigint NOT NULL DEFAULT 0,
  HCusForm varchar(255),
  HComNote varchar(255),
  HEvaluate varchar(255),
  HCreditLevel varchar(255),
  HComTradeID bigint NOT NULL DEFAULT 0,
  HComKindID bigint NOT NULL DEFAULT 0,
  HComScopeID bigint NOT NULL DEFAULT 0,
  HEmpCount bigint NOT NULL DEFAULT 0,
  HStatus varchar(255),
  HAreaID bigint NOT NULL DEFAULT 0,
  HPostNo varchar(255),
  HCountry varchar(255),
  HProvince varchar(255),
  HCity varchar(255),
  HComAddress varchar(255),
  HLawMan varchar(255),
  HLinkMan varchar(255),
  HLinkPhone varchar(255),
  HFax varchar(255),
  HBankroll varchar(255),
  HDeptID bigint NOT NULL DEFAULT 0,
  HManagerID bigint NOT NULL DEFAULT 0,
  HSellProduct varchar(255),
  HTurnover varchar(255),
  HComTradeNo varchar(255),
  HComERPStatus varchar(255),
  HComTarget varchar(255),
  HCusName varchar(255),
  PRIMARY KEY (HInterID)
);
CREATE OR REPLACE TABLE Crm_CustomerFileSub (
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
  PRIMARY KEY (HInterID, HEntryID)
);

-- 联系记录
CREATE OR REPLACE TABLE Crm_LinkNoteBillMain (
  HInterID bigint NOT NULL,
  HBillNo varchar(255),
  HDate datetime,
  HYear bigint NOT NULL DEFAULT 0,
  HPeriod bigint NOT NULL DEFAULT 0,
  HRemark varchar(255),
  HConText varchar(255),
  HManager varchar(255),
  HCusID bigint NOT NULL DEFAULT 0,
  HLinkManID bigint NOT NULL DEFAULT 0,
  HLinkType varchar(255),
  HLinkTime datetime,
  HSellStatus varchar(255),
  HCusStatus varchar(255),
  HNextLinkDate datetime,
  HDescription varchar(255),
  HSourceInterID bigint NOT NULL DEFAULT 0,
  HSourceEntryID bigint NOT NULL DEFAULT 0,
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
  PRIMARY KEY (HInterID)
);
CREATE OR REPLACE TABLE Crm_LinkNoteBillSub (
  HInterID bigint NOT NULL,
  HEntryID bigint NOT NULL,
  HRemark varchar(255),
  PRIMARY KEY (HInterID, HEntryID)
);

-- 营销活动
CREATE OR REPLACE TABLE Crm_SellCampaignBillMain (
  HYear bigint NOT NULL DEFAULT 0,
  HPeriod bigint NOT NULL DEFAULT 0,
  HBillType varchar(255),
  HBillSubType varchar(255),
  HInterID bigint NOT NULL,
  HDate datetime,
  HBillNo varchar(255),
  HBillStatus int NOT NULL DEFAULT 0,
  HCheckItemNowID bigint NOT NULL DEFAULT 0,
  HCheckItemNextID bigint NOT NULL DEFAULT 0,
  HCheckFlowID bigint NOT NULL DEFAULT 0,
  HRemark varchar(255),
  HBackDate datetime,
  HBacker varchar(255),
  HCheckDate datetime,
  HChecker varchar(255),
  HMaker varchar(255),
  HMakeDate datetime,
  HUpDateDate datetime,
  HUpDater varchar(255),
  HCloseDate datetime,
  HCloseMan varchar(255),
  HCloseType tinyint(1) NOT NULL DEFAULT 0,
  HDeleteDate datetime,
  HDeleteMan varchar(255),
  HName varchar(255),
  HEmpID bigint NOT NULL DEFAULT 0,
  HSellTypeID bigint NOT NULL DEFAULT 0,
  HSell bigint NOT NULL DEFAULT 0,
  HDeptID bigint NOT NULL DEFAULT 0,
  HPlanBegin datetime,
  HPlanEnd datetime,
  HRelBegin datetime,
  HRelEnd datetime,
  HDays bigint NOT NULL DEFAULT 0,
  HCampaignStatus varchar(255),
  HContext varchar(255),
  HTarget varchar(255),
  HNote varchar(255),
  PRIMARY KEY (HInterID)
);
CREATE OR REPLACE TABLE Crm_SellCampaignBillSub (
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
  HCusID bigint NOT NULL DEFAULT 0,
  HEmpID bigint NOT NULL DEFAULT 0,
  HNote varchar(255),
  PRIMARY KEY (HInterID, HEntryID)
);

-- 销售机会
CREATE OR REPLACE TABLE Crm_SellChanceBillMain (
  HInterID bigint NOT NULL,
  HBillNo varchar(255),
  HDate datetime,
  HYear bigint NOT NULL DEFAULT 0,
  HPeriod bigint NOT NULL DEFAULT 0,
  HRemark varchar(255),
  HManager varchar(255),
  HCusID bigint NOT NULL DEFAULT 0,
  HLinkManID bigint NOT NULL DEFAULT 0,
  HChanceName varchar(255),
  HEndDate datetime,
  HChanceType varchar(255),
  HOldOperation varchar(255),
  HNewOperation varchar(255),
  HNext varchar(255),
  HChanceStatus varchar(255),
  HCusFrom varchar(255),
  HSellStatus varchar(255),
  HSourceInterID bigint NOT NULL DEFAULT 0,
  HSourceEntryID bigint NOT NULL DEFAULT 0,
  HSumMoney decimal(28,10) NOT NULL DEFAULT 0,
  HFeasibility decimal(28,10) NOT NULL DEFAULT 0,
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
  HCusName varchar(255),
  PRIMARY KEY (HInterID)
);
CREATE OR REPLACE TABLE Crm_SellChanceBillSub (
  HInterID bigint NOT NULL,
  HEntryID bigint NOT NULL,
  HRemark varchar(255),
  PRIMARY KEY (HInterID, HEntryID)
);

-- 工作日志
CREATE OR REPLACE TABLE Crm_WorkNoteBillMain (
  HInterID bigint NOT NULL,
  HBillNo varchar(255),
  HDate datetime,
  HYear bigint NOT NULL DEFAULT 0,
  HPeriod bigint NOT NULL DEFAULT 0,
  HRemark varchar(255),
  HConText varchar(255),
  HCusID bigint NOT NULL DEFAULT 0,
  HCusNumber varchar(255),
  HLinkManID bigint NOT NULL DEFAULT 0,
  HWorkType varchar(255),
  HWorkStatus varchar(255),
  HAddr varchar(255),
  HFareMoney decimal(28,10) NOT NULL DEFAULT 0,
  HBeginTime datetime,
  HEndTime datetime,
  HProblem varchar(255),
  HResolvent varchar(255),
  HNote varchar(255),
  HSourceInterID bigint NOT NULL DEFAULT 0,
  HSourceEntryID bigint NOT NULL DEFAULT 0,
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
  PRIMARY KEY (HInterID)
);
CREATE OR REPLACE TABLE Crm_WorkNoteBillSub (
  HInterID bigint NOT NULL,
  HEntryID bigint NOT NULL,
  HRemark varchar(255),
  PRIMARY KEY (HInterID, HEntryID)
);

-- 个人消息
CREATE OR REPLACE TABLE OA_EmpMessageBillMain (
  HInterID bigint NOT NULL,
  HBillNo varchar(255),
  HDate datetime,
  HYear bigint NOT NULL DEFAULT 0,
  HPeriod bigint NOT NULL DEFAULT 0,
  HRemark varchar(255),
  HDescription varchar(255),
  HSendMan varchar(255),
  HReceiveMan varchar(255),
  HMaker varchar(255),
  HMakeDate datetime,
  HUpDateDate datetime,
  HUpDater varchar(255),
  HCheckDate datetime,
  HChecker varchar(255),
  HCloseDate datetime,
  HCloseMan varchar(255),
  HDeleteDate datetime,
  HDeleteMan varchar(255),
  HReadFlag tinyint(1) NOT NULL DEFAULT 0,
  HReadDate datetime,
  PRIMARY KEY (HInterID)
);
CREATE OR REPLACE TABLE OA_EmpMessageBillSub (
  HInterID bigint NOT NULL,
  HEntryID bigint NOT NULL,
  HRemark varchar(255),
  PRIMARY KEY (HInterID, HEntryID)
);

-- 字段对应表：表头以 HItemID 为键，HInterID 随之，供单据基类按 HInterID 删除
CREATE OR REPLACE TABLE OA_FieldToChangeMain (
  HItemID bigint NOT NULL AUTO_INCREMENT,
  HStopflag tinyint(1) NOT NULL DEFAULT 0,
  HRemark varchar(255),
  HBillType varchar(255),
  HBillName varchar(255),
  HText varchar(255),
  HTableName varchar(255),
  HType varchar(255),
  HFieldName varchar(255),
  HBaseTable varchar(255),
  HShowFieldName varchar(255),
  HInterID bigint AS (HItemID) VIRTUAL,
  PRIMARY KEY (HItemID)
);
CREATE OR REPLACE TABLE OA_FieldToChangeSub (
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
  PRIMARY KEY (HInterID, HEntryID)
);

-- 文件变更申请单
CREATE OR REPLACE TABLE OA_FileChangeRequestBillMain (
  HYear bigint NOT NULL DEFAULT 0,
  HPeriod bigint NOT NULL DEFAULT 0,
  HBillType varchar(255),
  HBillSubType varchar(255),
  HInterID bigint NOT NULL,
  HDate datetime,
  HBillNo varchar(255),
  HBillStatus int NOT NULL DEFAULT 0,
  HCheckItemNowID bigint NOT NULL DEFAULT 0,
  HCheckItemNextID bigint NOT NULL DEFAULT 0,
  HCheckFlowID bigint NOT NULL DEFAULT 0,
  HRemark varchar(255),
  HBackDate datetime,
  HBacker varchar(255),
  HCheckDate datetime,
  HChecker varchar(255),
  HMaker varchar(255),
  HMakeDate datetime,
  HUpDateDate datetime,
  HUpDater varchar(255),
  HCloseDate datetime,
  HCloseMan varchar(255),
  HCloseType tinyint(1) NOT NULL DEFAULT 0,
  HDeleteDate datetime,
  HDeleteMan varchar(255),
  HEmpID bigint NOT NULL DEFAULT 0,
  HDeptID bigint NOT NULL DEFAULT 0,
  HUse varchar(255),
  HExplanation varchar(255),
  HInnerBillNo varchar(255),
  HFileInterID bigint NOT NULL DEFAULT 0,
  HChangeType varchar(255),
  PRIMARY KEY (HInterID)
);
CREATE OR REPLACE TABLE OA_FileChangeRequestBillSub (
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
  HDate datetime,
  HSeOrderInterID bigint NOT NULL DEFAULT 0,
  HSeOrderEntryID bigint NOT NULL DEFAULT 0,
  HSeOrderBillNo varchar(255),
  PRIMARY KEY (HInterID, HEntryID)
);

-- 离职申请
CREATE OR REPLACE TABLE HR_EmpDimissionBillMain (
  HYear bigint NOT NULL DEFAULT 0,
  HPeriod bigint NOT NULL DEFAULT 0,
  HBillType varchar(255),
  HBillSubType varchar(255),
  HInterID bigint NOT NULL,
  HDate datetime,
  HBillNo varchar(255),
  HBillStatus int NOT NULL DEFAULT 0,
  HCheckItemNowID bigint NOT NULL DEFAULT 0,
  HCheckItemNextID bigint NOT NULL DEFAULT 0,
  HCheckFlowID bigint NOT NULL DEFAULT 0,
  HRemark varchar(255),
  HBackDate datetime,
  HBacker varchar(255),
  HCheckDate datetime,
  HChecker varchar(255),
  HMaker varchar(255),
  HMakeDate datetime,
  HUpDateDate datetime,
  HUpDater varchar(255),
  HCloseDate datetime,
  HCloseMan varchar(255),
  HCloseType tinyint(1) NOT NULL DEFAULT 0,
  HDeleteDate datetime,
  HDeleteMan varchar(255),
  HDimissionType varchar(255),
  HDeptID bigint NOT NULL DEFAULT 0,
  HEmpID bigint NOT NULL DEFAULT 0,
  HInComDate datetime,
  HPostID bigint NOT NULL DEFAULT 0,
  HBlighty varchar(255),
  HDimissionDate datetime,
  HExplanation varchar(255),
  HDeptAdvice varchar(255),
  HAssManagerAdvice varchar(255),
  HGManagerAdvice varchar(255),
  HInnerBillNo varchar(255),
  PRIMARY KEY (HInterID)
);
CREATE OR REPLACE TABLE HR_EmpDimissionBillSub (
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
  PRIMARY KEY (HInterID, HEntryID)
);

-- 异常工时派工单
CREATE OR REPLACE TABLE Pay_ErrWorkTimesSendBillMain (
  HYear bigint NOT NULL DEFAULT 0,
  HPeriod bigint NOT NULL DEFAULT 0,
  HBillType varchar(255),
  HBillSubType varchar(255),
  HInterID bigint NOT NULL,
  HDate datetime,
  HBillNo varchar(255),
  HBillStatus int NOT NULL DEFAULT 0,
  HCheckItemNowID bigint NOT NULL DEFAULT 0,
  HCheckItemNextID bigint NOT NULL DEFAULT 0,
  HCheckFlowID bigint NOT NULL DEFAULT 0,
  HRemark varchar(255),
  HBackDate datetime,
  HBacker varchar(255),
  HCheckDate datetime,
  HChecker varchar(255),
  HMaker varchar(255),
  HMakeDate datetime,
  HUpDateDate datetime,
  HUpDater varchar(255),
  HCloseDate datetime,
  HCloseMan varchar(255),
  HCloseType tinyint(1) NOT NULL DEFAULT 0,
  HDeleteDate datetime,
  HDeleteMan varchar(255),
  HEmpID bigint NOT NULL DEFAULT 0,
  HWorkShopID bigint NOT NULL DEFAULT 0,
  HMaterID bigint NOT NULL DEFAULT 0,
  HDeptID bigint NOT NULL DEFAULT 0,
  HGroupID bigint NOT NULL DEFAULT 0,
  HWorkTypeID bigint NOT NULL DEFAULT 0,
  HMangerID bigint NOT NULL DEFAULT 0,
  HSumRequestTimes decimal(28,10) NOT NULL DEFAULT 0,
  HSumRelTimes decimal(28,10) NOT NULL DEFAULT 0,
  HExplanation varchar(255),
  HInnerBillNo varchar(255),
  HSourceInterID bigint NOT NULL DEFAULT 0,
  HSourceEntryID bigint NOT NULL DEFAULT 0,
  HSourceBillNo varchar(255),
  HSourceBillType varchar(255),
  HType varchar(255),
  HPlanMan varchar(255),
  HWorkShopEmp varchar(255),
  HNowStatus varchar(255),
  HPlanQty decimal(28,10) NOT NULL DEFAULT 0,
  HAccDate datetime,
  PRIMARY KEY (HInterID)
);
CREATE OR REPLACE TABLE Pay_ErrWorkTimesSendBillSub (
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
  HEmpID bigint NOT NULL DEFAULT 0,
  HWorkTypeID bigint NOT NULL DEFAULT 0,
  HPayMoney decimal(28,10) NOT NULL DEFAULT 0,
  HTimes decimal(28,10) NOT NULL DEFAULT 0,
  HRelTimes decimal(28,10) NOT NULL DEFAULT 0,
  HRelPay decimal(28,10) NOT NULL DEFAULT 0,
  HBTimes datetime,
  HETimes datetime,
  PRIMARY KEY (HInterID, HEntryID)
);

-- 其他应付单
CREATE OR REPLACE TABLE YF_PayMentOtherBillMain (
  HYear bigint NOT NULL DEFAULT 0,
  HPeriod bigint NOT NULL DEFAULT 0,
  HBillType varchar(255),
  HBillSubType varchar(255),
  HInterID bigint NOT NULL,
  HDate datetime,
  HBillNo varchar(255),
  HBillStatus int NOT NULL DEFAULT 0,
  HCheckItemNowID bigint NOT NULL DEFAULT 0,
  HCheckItemNextID bigint NOT NULL DEFAULT 0,
  HCheckFlowID bigint NOT NULL DEFAULT 0,
  HRemark varchar(255),
  HBackDate datetime,
  HBacker varchar(255),
  HCheckDate datetime,
  HChecker varchar(255),
  HMaker varchar(255),
  HMakeDate datetime,
  HUpDateDate datetime,
  HUpDater varchar(255),
  HCloseDate datetime,
  HCloseMan varchar(255),
  HCloseType tinyint(1) NOT NULL DEFAULT 0,
  HDeleteDate datetime,
  HDeleteMan varchar(255),
  HAccDate datetime,
  HSupID bigint NOT NULL DEFAULT 0,
  HCurID bigint NOT NULL DEFAULT 0,
  HExRate decimal(28,10) NOT NULL DEFAULT 0,
  HDeptID bigint NOT NULL DEFAULT 0,
  HEmpID bigint NOT NULL DEFAULT 0,
  HSumMoney decimal(28,10) NOT NULL DEFAULT 0,
  HExplanation varchar(255),
  HInnerBillNo varchar(255),
  PRIMARY KEY (HInterID)
);
CREATE OR REPLACE TABLE YF_PayMentOtherBillSub (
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
  PRIMARY KEY (HInterID, HEntryID)
);

-- 采购订单
CREATE OR REPLACE TABLE Cg_POOrderBillMain (
  HYear bigint NOT NULL DEFAULT 0,
  HPeriod bigint NOT NULL DEFAULT 0,
  HBillType varchar(255),
  HBillSubType varchar(255),
  HInterID bigint NOT NULL,
  HDate datetime,
  HBillNo varchar(255),
  HBillStatus int NOT NULL DEFAULT 0,
  HCheckItemNowID bigint NOT NULL DEFAULT 0,
  HCheckItemNextID bigint NOT NULL DEFAULT 0,
  HCheckFlowID bigint NOT NULL DEFAULT 0,
  HRemark varchar(255),
  HBackDate datetime,
  HBacker varchar(255),
  HCheckDate datetime,
  HChecker varchar(255),
  HMaker varchar(255),
  HMakeDate datetime,
  HUpDateDate datetime,
  HUpDater varchar(255),
  HCloseDate datetime,
  HCloseMan varchar(255),
  HCloseType tinyint(1) NOT NULL DEFAULT 0,
  HDeleteDate datetime,
  HDeleteMan varchar(255),
  HAddress varchar(255),
  HSSID bigint NOT NULL DEFAULT 0,
  HPSStyleID bigint NOT NULL DEFAULT 0,
  HSupID bigint NOT NULL DEFAULT 0,
  HCurID bigint NOT NULL DEFAULT 0,
  HExRate decimal(28,10) NOT NULL DEFAULT 0,
  HEmpID bigint NOT NULL DEFAULT 0,
  HMangerID bigint NOT NULL DEFAULT 0,
  HDeptID bigint NOT NULL DEFAULT 0,
  HExplanation varchar(255),
  HInnerBillNo varchar(255),
  PRIMARY KEY (HInterID)
);
CREATE OR REPLACE TABLE Cg_POOrderBillSub (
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
  HTaxRate decimal(28,10) NOT NULL DEFAULT 0,
  HTaxMoney decimal(28,10) NOT NULL DEFAULT 0,
  HlineTotal decimal(28,10) NOT NULL DEFAULT 0,
  HlineTotalBB decimal(28,10) NOT NULL DEFAULT 0,
  HDate datetime,
  HSourceQty varchar(255),
  PRIMARY KEY (HInterID, HEntryID)
);

-- 采购申请单
CREATE OR REPLACE TABLE Cg_PORequestBillMain (
  HYear bigint NOT NULL DEFAULT 0,
  HPeriod bigint NOT NULL DEFAULT 0,
  HBillType varchar(255),
  HBillSubType varchar(255),
  HInterID bigint NOT NULL,
  HDate datetime,
  HBillNo varchar(255),
  HBillStatus int NOT NULL DEFAULT 0,
  HCheckItemNowID bigint NOT NULL DEFAULT 0,
  HCheckItemNextID bigint NOT NULL DEFAULT 0,
  HCheckFlowID bigint NOT NULL DEFAULT 0,
  HRemark varchar(255),
  HBackDate datetime,
  HBacker varchar(255),
  HCheckDate datetime,
  HChecker varchar(255),
  HMaker varchar(255),
  HMakeDate datetime,
  HUpDateDate datetime,
  HUpDater varchar(255),
  HCloseDate datetime,
  HCloseMan varchar(255),
  HCloseType tinyint(1) NOT NULL DEFAULT 0,
  HDeleteDate datetime,
  HDeleteMan varchar(255),
  HEmpID bigint NOT NULL DEFAULT 0,
  HDeptID bigint NOT NULL DEFAULT 0,
  HUse varchar(255),
  HExplanation varchar(255),
  HInnerBillNo varchar(255),
  PRIMARY KEY (HInterID)
);
CREATE OR REPLACE TABLE Cg_PORequestBillSub (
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
  HDate datetime,
  HSeOrderInterID bigint NOT NULL DEFAULT 0,
  HSeOrderEntryID bigint NOT NULL DEFAULT 0,
  HSeOrderBillNo varchar(255),
  PRIMARY KEY (HInterID, HEntryID)
);

-- 费用单
CREATE OR REPLACE TABLE CB_ItemMoneyBillMain (
  HInterID bigint NOT NULL,
  HBillNo varchar(255),
  HDate datetime,
  HYear bigint NOT NULL DEFAULT 0,
  HPeriod bigint NOT NULL DEFAULT 0,
  HRemark varchar(255),
  HEmpID bigint NOT NULL DEFAULT 0,
  HDeptID bigint NOT NULL DEFAULT 0,
  HRoomID bigint NOT NULL DEFAULT 0,
  HICMOInterID bigint NOT NULL DEFAULT 0,
  HICMOBillNo varchar(255),
  HBeginDate datetime,
  HEndDate datetime,
  HExplanation varchar(255),
  HInnerBillNo varchar(255),
  HMaker varchar(255),
  HMakeDate datetime,
  HBackDate datetime,
  HBacker varchar(255),
  HUpDateDate datetime,
  HUpDater varchar(255),
  HCheckDate datetime,
  HChecker varchar(255),
  HCloseDate datetime,
  HCloseMan varchar(255),
  HDeleteDate datetime,
  HDeleteMan varchar(255),
  PRIMARY KEY (HInterID)
);
CREATE OR REPLACE TABLE CB_ItemMoneyBillSub (
  HInterID bigint NOT NULL,
  HEntryID bigint NOT NULL,
  HItMoneyID bigint NOT NULL DEFAULT 0,
  HQty decimal(28,10) NOT NULL DEFAULT 0,
  HPrice decimal(28,10) NOT NULL DEFAULT 0,
  HMoney decimal(28,10) NOT NULL DEFAULT 0,
  HWaster decimal(28,10) NOT NULL DEFAULT 0,
  HBeginBalance decimal(28,10) NOT NULL DEFAULT 0,
  HEndBalance decimal(28,10) NOT NULL DEFAULT 0,
  HTimes decimal(28,10) NOT NULL DEFAULT 0,
  HDate datetime,
  HRemark varchar(255),
  HCloseMan varchar(255),
  HCloseType tinyint(1) NOT NULL DEFAULT 0,
  HSourceInterID bigint NOT NULL DEFAULT 0,
  HSourceEntryID bigint NOT NULL DEFAULT 0,
  HSourceBillType varchar(255),
  HSourceBillNo varchar(255),
  HRelationQty decimal(28,10) NOT NULL DEFAULT 0,
  HRelationMoney decimal(28,10) NOT NULL DEFAULT 0,
  PRIMARY KEY (HInterID, HEntryID)
);

-- 竞争对手设置
CREATE OR REPLACE TABLE Crm_CounterWorkerBillMain (
  HInterID bigint NOT NULL AUTO_INCREMENT,
  HBillNo varchar(255),
  HComName varchar(255),
  PRIMARY KEY (HInterID)
);

-- 销售机会变更单：由销售机会生成（h_p_Crm_SellChanceChangeBill_Add）
CREATE OR REPLACE TABLE Crm_SellChanceChangeBillMain (
  HInterID bigint NOT NULL,
  HBillNo varchar(255),
  HBillType varchar(255),
  HDate datetime,
  HSourceInterID bigint NOT NULL DEFAULT 0,
  HSourceBillNo varchar(255),
  HCusID bigint NOT NULL DEFAULT 0,
  HChanceName varchar(255),
  HChanceStatus varchar(255),
  HSumMoney decimal(28,10) NOT NULL DEFAULT 0,
  HMaker varchar(255),
  HMakeDate datetime,
  PRIMARY KEY (HInterID)
);

-- 文件单据：文件变更申请单的源单
CREATE OR REPLACE TABLE OA_FileBillMain (
  HInterID bigint NOT NULL,
  HFileNo varchar(255),
  HMoney decimal(28,10) NOT NULL DEFAULT 0,
  HBillStatus int NOT NULL DEFAULT 0,
  HCloseMan varchar(255),
  HCloseDate datetime,
  HCloseType tinyint(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (HInterID)
);
CREATE OR REPLACE TABLE OA_FileBillSub (
  HInterID bigint NOT NULL,
  HEntryID bigint NOT NULL,
  HCloseMan1 varchar(255),
  HEntryCloseDate1 datetime,
  HCloseType1 tinyint(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (HInterID, HEntryID)
);

-- 费用单审核暂存表
CREATE OR REPLACE TABLE CB_ItemMoneyBill_Tmp (
  HItemID bigint NOT NULL AUTO_INCREMENT,
  HChecker varchar(255),
  HCheckDate datetime,
  PRIMARY KEY (HItemID)
);

-- 材料成本表（无表体）
CREATE OR REPLACE TABLE CB_MaterMoneyCost (
  HInterID bigint NOT NULL,
  HBillNo varchar(255),
  PRIMARY KEY (HInterID)
);

-- 工资成本表（无表体）
CREATE OR REPLACE TABLE CB_PayMoneyCost (
  HInterID bigint NOT NULL,
  HBillNo varchar(255),
  PRIMARY KEY (HInterID)
);

-- 生产计划排程表属生产单据（50_bills_prod.sql，在本文件之后载入并重建）；这里只在它还不存在时先建出视图所读的列
CREATE TABLE IF NOT EXISTS Sc_ICMOSortBill_Group (
  HICMOInterID bigint NOT NULL DEFAULT 0,
  HICMOBillNo varchar(255),
  HSplitNO varchar(255),
  HGroupID bigint NOT NULL DEFAULT 0
);

-- 生产计划排程列表：每个生产任务单、分割号的派工（表 Sc_ICMOSortBill_Group 属生产单据）；排程表不记日期和状态
CREATE OR REPLACE VIEW h_v_Sc_ICMOSortBillList AS
SELECT g.HICMOInterID AS HMainID, g.HICMOBillNo AS 生产任务单号, g.HSplitNO AS 分割号, g.HGroupID,
  CAST(NULL AS datetime) AS 日期, '' AS 备料状态, '' AS 执行确认
FROM Sc_ICMOSortBill_Group g;

DELIMITER $$

-- 由销售机会生成销售机会变更单：成功返回 9，源单不存在返回 0 和提示
CREATE OR REPLACE PROCEDURE h_p_Crm_SellChanceChangeBill_Add(IN lngInterID bigint, IN lngNewInterID bigint, IN sNewBillNo varchar(255), IN sUser varchar(255))
BEGIN
  IF NOT EXISTS (SELECT 1 FROM Crm_SellChanceBillMain WHERE HInterID = lngInterID) THEN
    SELECT 0 AS HBack, '销售机会不存在！' AS HRemark;
  ELSE
    INSERT INTO Crm_SellChanceChangeBillMain (HInterID, HBillNo, HBillType, HDate, HSourceInterID, HSourceBillNo, HCusID,
      HChanceName, HChanceStatus, HSumMoney, HMaker, HMakeDate)
    SELECT lngNewInterID, sNewBillNo, '4011', CURDATE(), m.HInterID, m.HBillNo, m.HCusID,
      m.HChanceName, m.HChanceStatus, m.HSumMoney, sUser, NOW()
    FROM Crm_SellChanceBillMain m WHERE m.HInterID = lngInterID;
    SELECT 9 AS HBack, '' AS HRemark;
  END IF;
END$$

-- 个人消息已阅：收件人打开消息时记下阅读时间
CREATE OR REPLACE PROCEDURE h_p_OA_EmpMessageBill_Read(IN lngInterID bigint, IN sUser varchar(255))
BEGIN
  UPDATE OA_EmpMessageBillMain SET HReadFlag = 1, HReadDate = NOW()
  WHERE HInterID = lngInterID AND HReceiveMan = sUser AND HReadFlag = 0;
END$$

-- 删除文件单据（表头和表体）
CREATE OR REPLACE PROCEDURE h_p_OA_FileBill_Del(IN lngInterID bigint)
BEGIN
  DELETE FROM OA_FileBillSub WHERE HInterID = lngInterID;
  DELETE FROM OA_FileBillMain WHERE HInterID = lngInterID;
END$$

DELIMITER ;
