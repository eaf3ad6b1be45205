-- Source-bill lists: the h_v_*List views that the Cls_S_* classes read, and the plain header/line tables of the bills they list that no class of the program writes.
USE hdb;

-- 收料通知单（HSupID：K3 供应商）
CREATE OR REPLACE TABLE Cg_POInStockBillMain (
  HInterID bigint NOT NULL PRIMARY KEY,
  HBillNo varchar(255),
  HDate datetime,
  HSupID bigint NOT NULL DEFAULT 0,
  HChecker varchar(255)
);

-- 单据表体：物料（K3 物料）和数量
CREATE OR REPLACE TABLE Cg_POInStockBillSub (
  HInterID bigint NOT NULL,
  HEntryID bigint NOT NULL,
  HMaterID bigint NOT NULL DEFAULT 0,
  HQty decimal(28,10) NOT NULL DEFAULT 0,
  PRIMARY KEY (HInterID, HEntryID)
);

-- 退料通知单、模具外加工计划单（HSupID：加工商）
CREATE OR REPLACE TABLE Cg_POInStockBackBillMain LIKE Cg_POInStockBillMain;
CREATE OR REPLACE TABLE Cg_POInStockBackBillSub LIKE Cg_POInStockBillSub;
CREATE OR REPLACE TABLE Sc_MouldEntrustOutPlanBillMain LIKE Cg_POInStockBillMain;
CREATE OR REPLACE TABLE Sc_MouldEntrustOutPlanBillSub LIKE Cg_POInStockBillSub;

-- 销售订单（HCusID：K3 客户；HCloseMan：关闭人）
CREATE OR REPLACE TABLE Xs_SeOrderBillMain (
  HInterID bigint NOT NULL PRIMARY KEY,
  HBillNo varchar(255),
  HDate datetime,
  HCusID bigint NOT NULL DEFAULT 0,
  HChecker varchar(255),
  HCloseMan varchar(255)
);
-- 销售订单表体（HCloseMan：行关闭人）
CREATE OR REPLACE TABLE Xs_SeOrderBillSub (
  HInterID bigint NOT NULL,
  HEntryID bigint NOT NULL,
  HMaterID bigint NOT NULL DEFAULT 0,
  HQty decimal(28,10) NOT NULL DEFAULT 0,
  HCloseMan varchar(255),
  PRIMARY KEY (HInterID, HEntryID)
);

-- 待检入库单、销售出库单、退货通知单、客户投诉单
CREATE OR REPLACE TABLE Kf_ProductInBillMain LIKE Xs_SeOrderBillMain;
CREATE OR REPLACE TABLE Kf_ProductInBillSub LIKE Cg_POInStockBillSub;
CREATE OR REPLACE TABLE Kf_SellOutBillMain LIKE Xs_SeOrderBillMain;
CREATE OR REPLACE TABLE Kf_SellOutBillSub LIKE Cg_POInStockBillSub;
CREATE OR REPLACE TABLE Xs_SeOutStockBackBillMain LIKE Xs_SeOrderBillMain;
CREATE OR REPLACE TABLE Xs_SeOutStockBackBillSub LIKE Cg_POInStockBillSub;
CREATE OR REPLACE TABLE Crm_CusAppealBillMain LIKE Xs_SeOrderBillMain;
CREATE OR REPLACE TABLE Crm_CusAppealBillSub LIKE Cg_POInStockBillSub;

-- 收料通知单列表：一行一个分录
CREATE OR REPLACE VIEW h_v_Cg_POInStockBillList AS
SELECT m.HInterID AS hmainid, s.HEntryID AS hsubid, m.HBillNo AS 单据号, m.HDate AS 日期, p.FName AS 供应商,
  i.FNumber AS 物料代码, i.FName AS 物料名称, s.HQty AS 数量, m.HChecker AS 审核人
FROM Cg_POInStockBillMain m JOIN Cg_POInStockBillSub s ON s.HInterID = m.HInterID
  LEFT JOIN k3.t_Supplier p ON p.FItemID = m.HSupID LEFT JOIN k3.t_ICItem i ON i.FItemID = s.HMaterID;

-- 退料通知单列表
CREATE OR REPLACE VIEW h_v_Cg_POInStockBackBillList AS
SELECT m.HInterID AS hmainid, s.HEntryID AS hsubid, m.HBillNo AS 单据号, m.HDate AS 日期, p.FName AS 供应商,
  i.FNumber AS 物料代码, i.FName AS 物料名称, s.HQty AS 数量, m.HChecker AS 审核人
FROM Cg_POInStockBackBillMain m JOIN Cg_POInStockBackBillSub s ON s.HInterID = m.HInterID
  LEFT JOIN k3.t_Supplier p ON p.FItemID = m.HSupID LEFT JOIN k3.t_ICItem i ON i.FItemID = s.HMaterID;

-- 模具外加工计划单列表
CREATE OR REPLACE VIEW h_v_Sc_MouldEntrustOutPlanBillList AS
SELECT m.HInterID AS hmainid, s.HEntryID AS hsubid, m.HBillNo AS 单据号, m.HDate AS 日期, p.FName AS 供应商,
  i.FNumber AS 物料代码, i.FName AS 物料名称, s.HQty AS 数量, m.HChecker AS 审核人
FROM Sc_MouldEntrustOutPlanBillMain m JOIN Sc_MouldEntrustOutPlanBillSub s ON s.HInterID = m.HInterID
  LEFT JOIN k3.t_Supplier p ON p.FItemID = m.HSupID LEFT JOIN k3.t_ICItem i ON i.FItemID = s.HMaterID;

-- 销售订单列表：关闭人为表头关闭，行关闭人为分录关闭
CREATE OR REPLACE VIEW h_v_Xs_SeOrderBillList AS
SELECT m.HInterID AS hmainid, s.HEntryID AS hsubid, m.HBillNo AS 单据号, m.HDate AS 日期, c.FName AS 客户,
  i.FNumber AS 物料代码, i.FName AS 物料名称, s.HQty AS 数量, m.HChecker AS 审核人, m.HCloseMan AS 关闭人,
  s.HCloseMan AS 行关闭人
FROM Xs_SeOrderBillMain m JOIN Xs_SeOrderBillSub s ON s.HInterID = m.HInterID
  LEFT JOIN k3.t_Organization c ON c.FItemID = m.HCusID LEFT JOIN k3.t_ICItem i ON i.FItemID = s.HMaterID;

-- A3 销售订单列表
CREATE OR REPLACE VIEW h_v_Xs_SeOrderBillList_A3 AS
SELECT m.HMainID AS hmainid, e.HSubID AS hsubid, m.HBillNo AS 单据号, m.HDate AS 日期, c.Name AS 客户,
  m.HCusNumber AS 客户代码, e.HMaterNumber AS 物料代码, e.HQty AS 数量, m.HChecker AS 审核人, m.HCloseMan AS 关闭人
FROM a3.SeOrderBill m JOIN a3.SeOrderBillEntry e ON e.HMainID = m.HMainID
  LEFT JOIN a3.Customer c ON c.Code = m.HCusNumber;

-- 待检入库单列表
CREATE OR REPLACE VIEW h_v_Kf_ProductInBillList AS
SELECT m.HInterID AS hmainid, s.HEntryID AS hsubid, m.HBillNo AS 单据号, m.HDate AS 日期, c.FName AS 客户,
  i.FNumber AS 物料代码, i.FName AS 物料名称, s.HQty AS 数量, m.HChecker AS 审核人
FROM Kf_ProductInBillMain m JOIN Kf_ProductInBillSub s ON s.HInterID = m.HInterID
  LEFT JOIN k3.t_Organization c ON c.FItemID = m.HCusID LEFT JOIN k3.t_ICItem i ON i.FItemID = s.HMaterID;

-- 销售出库单列表
CREATE OR REPLACE VIEW h_v_Kf_SellOutBillList AS
SELECT m.HInterID AS hmainid, s.HEntryID AS hsubid, m.HBillNo AS 单据号, m.HDate AS 日期, c.FName AS 客户,
  i.FNumber AS 物料代码, i.FName AS 物料名称, s.HQty AS 数量, m.HChecker AS 审核人
FROM Kf_SellOutBillMain m JOIN Kf_SellOutBillSub s ON s.HInterID = m.HInterID
  LEFT JOIN k3.t_Organization c ON c.FItemID = m.HCusID LEFT JOIN k3.t_ICItem i ON i.FItemID = s.HMaterID;

-- 退货通知单列表
CREATE OR REPLACE VIEW h_v_Xs_SeOutStockBackBillList AS
SELECT m.HInterID AS hmainid, s.HEntryID AS hsubid, m.HBillNo AS 单据号, m.HDate AS 日期, c.FName AS 客户,
  i.FNumber AS 物料代码, i.FName AS 物料名称, s.HQty AS 数量, m.HChecker AS 审核人
FROM Xs_SeOutStockBackBillMain m JOIN Xs_SeOutStockBackBillSub s ON s.HInterID = m.HInterID
  LEFT JOIN k3.t_Organization c ON c.FItemID = m.HCusID LEFT JOIN k3.t_ICItem i ON i.FItemID = s.HMaterID;

-- 客户投诉单列表
CREATE OR REPLACE VIEW h_v_Crm_CusAppealBillList AS
SELECT m.HInterID AS hmainid, s.HEntryID AS hsubid, m.HBillNo AS 单据号, m.HDate AS 日期, c.FName AS 客户,
  i.FNumber AS 物料代码, i.FName AS 物料名称, s.HQty AS 数量, m.HChecker AS 审核人
FROM Crm_CusAppealBillMain m JOIN Crm_CusAppealBillSub s ON s.HInterID = m.HInterID
  LEFT JOIN k3.t_Organization c ON c.FItemID = m.HCusID LEFT JOIN k3.t_ICItem i ON i.FItemID = s.HMaterID;

-- 市场活动列表：一行一个活动对象
CREATE OR REPLACE VIEW h_v_Crm_CampaignBillList AS
SELECT m.HInterID AS hmainid, s.HEntryID AS hsubid, m.HBillNo AS 单据号, m.HDate AS 日期, m.HName AS 活动名称,
  s.HNote AS 说明, m.HChecker AS 审核人
FROM Crm_SellCampaignBillMain m LEFT JOIN Crm_SellCampaignBillSub s ON s.HInterID = m.HInterID;

-- 销售机会列表：一行一张单据
CREATE OR REPLACE VIEW h_v_Crm_SellChanceBillList AS
SELECT m.HInterID AS hmainid, m.HBillNo AS 单据号, m.HDate AS 日期, m.HChanceName AS 机会名称, m.HCusName AS 客户,
  m.HSumMoney AS 金额, m.HChecker AS 审核人
FROM Crm_SellChanceBillMain m;

-- K3 生产领料单列表（FTranType 24）
CREATE OR REPLACE VIEW h_v_Kf_MateOutBillList_K3 AS
SELECT b.FInterID AS hmainid, e.FEntryID AS hsubid, b.FBillNo AS 单据号, b.Fdate AS 日期, d.FName AS 部门,
  i.FNumber AS 物料代码, i.FName AS 物料名称, e.FQty AS 数量
FROM k3.ICStockBill b JOIN k3.ICStockBillEntry e ON e.FInterID = b.FInterID
  LEFT JOIN k3.t_Department d ON d.FItemID = b.FDeptID LEFT JOIN k3.t_ICItem i ON i.FItemID = e.FItemID
WHERE b.FTranType = 24;

-- K3 产品入库单列表（FTranType 2）
CREATE OR REPLACE VIEW h_v_Kf_ProductInBillList_K3 AS
SELECT b.FInterID AS hmainid, e.FEntryID AS hsubid, b.FBillNo AS 单据号, b.Fdate AS 日期, d.FName AS 部门,
  i.FNumber AS 物料代码, i.FName AS 物料名称, e.FQty AS 数量
FROM k3.ICStockBill b JOIN k3.ICStockBillEntry e ON e.FInterID = b.FInterID
  LEFT JOIN k3.t_Department d ON d.FItemID = b.FDeptID LEFT JOIN k3.t_ICItem i ON i.FItemID = e.FItemID
WHERE b.FTranType = 2;

-- K3 销售发货通知单列表（FTranType 83）
CREATE OR REPLACE VIEW h_v_Xs_SeOutStockBillList_K3 AS
SELECT b.FInterID AS hmainid, e.FEntryID AS hsubid, b.FBillNo AS 单据号, b.FDate AS 日期, c.FName AS 客户,
  i.FNumber AS 物料代码, i.FName AS 物料名称, e.FQty AS 数量
FROM k3.SEOutStock b JOIN k3.SEOutStockEntry e ON e.FInterID = b.FInterID
  LEFT JOIN k3.t_Organization c ON c.FItemID = b.FCustID LEFT JOIN k3.t_ICItem i ON i.FItemID = e.FItemID
WHERE b.FTranType = 83;

-- K3 销售退货通知单列表（FTranType 82）
CREATE OR REPLACE VIEW h_v_Xs_SeOutStockBackBillList_K3 AS
SELECT b.FInterID AS hmainid, e.FEntryID AS hsubid, b.FBillNo AS 单据号, b.FDate AS 日期, c.FName AS 客户,
  i.FNumber AS 物料代码, i.FName AS 物料名称, e.FQty AS 数量
FROM k3.SEOutStock b JOIN k3.SEOutStockEntry e ON e.FInterID = b.FInterID
  LEFT JOIN k3.t_Organization c ON c.FItemID = b.FCustID LEFT JOIN k3.t_ICItem i ON i.FItemID = e.FItemID
WHERE b.FTranType = 82;

-- K3 生产投料单列表：已申请数量为从投料单（源单类型 88）生成的领料申请单数量之和
CREATE OR REPLACE VIEW h_v_K3_PPBomList AS
SELECT b.FInterID AS hmainid, e.FEntryID AS hsubid, b.FBillNo AS 单据号, b.FDate AS 日期,
  i.FNumber AS 物料代码, i.FName AS 物料名称, e.FQtyMust AS 应发数量,
  ifnull((SELECT sum(r.HQty) FROM Kf_MateOutRequestBillSub r WHERE r.HSourceBillType = '88'
    AND r.HSourceInterID = e.FInterID AND r.HSourceEntryID = e.FEntryID), 0) AS 已申请数量,
  e.FStockQty AS 已领数量,
  CASE b.FStatus WHEN 1 THEN '下达' WHEN 3 THEN '结案' ELSE '计划' END AS 状态
FROM k3.PPBom b JOIN k3.PPBomEntry e ON e.FInterID = b.FInterID
  LEFT JOIN k3.t_ICItem i ON i.FItemID = e.FItemID;
