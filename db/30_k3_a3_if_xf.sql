-- The program's own lookups over the K3, A3, IF and XF systems (h_v_K3_*, h_v_A3_*, h_v_IF_*, h_v_xf_Department) and its *_Extend tables.
USE hdb;

-- K3 资料的本系统扩展（按 HItemID 对应 K3 内码）
CREATE OR REPLACE TABLE K3_Customer_Extend (
  HItemID bigint NOT NULL DEFAULT 0,
  HNumber varchar(80),
  HBarCode varchar(100)
);

CREATE OR REPLACE TABLE K3_Group_Extend LIKE K3_Customer_Extend;
CREATE OR REPLACE TABLE K3_Process_Extend LIKE K3_Customer_Extend;

CREATE OR REPLACE TABLE K3_Department_Extend (
  HItemID bigint NOT NULL DEFAULT 0,
  HNumber varchar(80),
  HProcID bigint NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE K3_Material_Extend (
  HItemID bigint NOT NULL DEFAULT 0,
  HNumber varchar(80),
  HhgNumber varchar(80),
  HPhaseFlag tinyint(1) NOT NULL DEFAULT 0,
  HBarCode varchar(100),
  HProcID bigint NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE K3_Mould_Extend LIKE K3_Material_Extend;

CREATE OR REPLACE TABLE K3_SellStyle_Extend (
  HItemID bigint NOT NULL DEFAULT 0,
  HNumber varchar(80),
  HRemark varchar(255)
);

CREATE OR REPLACE TABLE K3_Unit_Extend (
  HItemID bigint NOT NULL DEFAULT 0,
  HNumber varchar(80),
  HhgNumber varchar(80),
  HBarCode varchar(100)
);

CREATE OR REPLACE TABLE K3_Warehouse_Extend (
  HItemID bigint NOT NULL DEFAULT 0,
  HNumber varchar(80),
  HhgNumber varchar(80),
  HBarCode varchar(100),
  HProcID bigint NOT NULL DEFAULT 0
);

-- 方案组：表头与数量段
CREATE OR REPLACE TABLE K3_PrjGroupMain_Extend (
  HInterID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HName varchar(255),
  HRemark varchar(255)
);

CREATE OR REPLACE TABLE K3_PrjGroupSub_Extend (
  HEntryID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HInterID bigint NOT NULL DEFAULT 0,
  HBQty decimal(28,10) NOT NULL DEFAULT 0,
  HEQty decimal(28,10) NOT NULL DEFAULT 0,
  HPrjID bigint NOT NULL DEFAULT 0,
  HPrjName varchar(255)
);

-- A3 资料的本系统扩展（按 HNumber 对应 A3 代码）
CREATE OR REPLACE TABLE A3_Currency_Extend (
  HItemID bigint NOT NULL DEFAULT 0,
  HNumber varchar(80)
);

CREATE OR REPLACE TABLE A3_Unit_Extend LIKE A3_Currency_Extend;

CREATE OR REPLACE TABLE A3_Employee_Extend (
  HItemID bigint NOT NULL DEFAULT 0,
  HNumber varchar(80),
  HBarCode varchar(100)
);

CREATE OR REPLACE TABLE A3_Material_Extend LIKE A3_Employee_Extend;
CREATE OR REPLACE TABLE A3_Supplier_Extend LIKE A3_Employee_Extend;
CREATE OR REPLACE TABLE A3_WareHouse_Extend LIKE A3_Employee_Extend;

-- K3 视图（HhgNumber、HBarCode 没有扩展表的为空）
CREATE OR REPLACE VIEW h_v_K3_Currency AS
SELECT c.FCurrencyID HItemID, c.FNumber HNumber, c.FName HName, c.FDeleted HStopflag, c.FNote HRemark, '' HhgNumber
FROM k3.t_Currency c;

CREATE OR REPLACE VIEW h_v_K3_Customer AS
SELECT c.FItemID HItemID, c.FNumber HNumber, c.FName HName, c.FDeleted HStopflag, c.FDetail HEndflag, c.FNote HRemark, e.HBarCode
FROM k3.t_Organization c LEFT JOIN K3_Customer_Extend e ON e.HItemID = c.FItemID;

CREATE OR REPLACE VIEW h_v_K3_EquipFile AS
SELECT c.FItemID HItemID, c.FNumber HNumber, c.FName HName, c.FDeleted HStopflag, c.FNote HRemark, '' HBarCode
FROM k3.t_Equipment c;

CREATE OR REPLACE VIEW h_v_K3_Group AS
SELECT c.FItemID HItemID, c.FNumber HNumber, c.FName HName, c.FDeleted HStopflag, c.FNote HRemark, e.HBarCode
FROM k3.t_WorkGroup c LEFT JOIN K3_Group_Extend e ON e.HItemID = c.FItemID;

CREATE OR REPLACE VIEW h_v_K3_MaterType AS
SELECT c.FItemID HItemID, c.FNumber HNumber, c.FName HName
FROM k3.t_ICItemGroup c;

-- 选择窗体按列位置读：内码、代码、名称、规格、单位代码、单位名称、单位内码
CREATE OR REPLACE VIEW h_v_K3_Material AS
SELECT c.FItemID HItemID, c.FNumber HNumber, c.FName HName, c.FModel HModel, u.FNumber HUnitNumber, u.FName HUnitName,
  c.FUnitID HUnitID, c.FDeleted HStopflag, c.FNote HRemark, e.HhgNumber, e.HBarCode, e.HPhaseFlag,
  c.FQtyDecimal HQtyDecimal, c.FPriceDecimal HPriceDecimal, e.HProcID
FROM k3.t_ICItem c LEFT JOIN k3.t_MeasureUnit u ON u.FMeasureUnitID = c.FUnitID
  LEFT JOIN K3_Material_Extend e ON e.HItemID = c.FItemID;

CREATE OR REPLACE VIEW h_v_K3_Material_Show AS
SELECT HItemID, HNumber 物料代码, HName 物料名称, HModel 规格型号, HUnitNumber 单位代码, HUnitName 计量单位, HUnitID
FROM h_v_K3_Material WHERE HStopflag = 0;

CREATE OR REPLACE VIEW h_v_K3_Mould AS
SELECT c.FItemID HItemID, c.FNumber HNumber, c.FName HName
FROM k3.t_Mould c;

CREATE OR REPLACE VIEW h_v_K3_Property AS
SELECT c.FItemID HItemID, c.FNumber HNumber, c.FName HName, c.FDeleted HStopflag
FROM k3.t_AuxItem c;

CREATE OR REPLACE VIEW h_v_K3_StockPlaceWeight AS
SELECT c.FItemID HItemID, c.FNumber HNumber, c.FName HName, c.FDeleted HStopflag
FROM k3.t_StockPlaceWeight c;

CREATE OR REPLACE VIEW h_v_K3_Unit AS
SELECT c.FMeasureUnitID HItemID, c.FNumber HNumber, c.FName HName, c.FDeleted HStopflag, c.FNote HRemark, e.HhgNumber, e.HBarCode
FROM k3.t_MeasureUnit c LEFT JOIN K3_Unit_Extend e ON e.HItemID = c.FMeasureUnitID;

CREATE OR REPLACE VIEW h_v_K3_User AS
SELECT c.FUserID HItemID, c.FDescription HNumber, c.FName HName
FROM k3.t_User c;

-- 方案组列表：每个数量段一行
CREATE OR REPLACE VIEW h_v_K3_PrjGroup_ExtendList AS
SELECT m.HInterID HMainID, s.HEntryID HSubID, m.HName 方案组, m.HRemark 备注, s.HBQty 起始数量, s.HEQty 截至数量,
  s.HPrjID 方案编号, s.HPrjName 计算方式
FROM K3_PrjGroupMain_Extend m LEFT JOIN K3_PrjGroupSub_Extend s ON s.HInterID = m.HInterID;

-- A3 视图（没有扩展表的 HBarCode 为空）
CREATE OR REPLACE VIEW h_v_A3_Currency AS
SELECT c.ID HItemID, c.Code HNumber, c.Name HName, c.Stopped HStopflag, c.Memo HRemark
FROM a3.Currency c;

CREATE OR REPLACE VIEW h_v_A3_Customer AS
SELECT c.ID HItemID, c.Code HNumber, '' HBarCode, c.Name HName, c.Stopped HStopflag, c.Memo HRemark
FROM a3.Customer c;

CREATE OR REPLACE VIEW h_v_A3_Department AS
SELECT c.ID HItemID, c.Code HNumber, c.Name HName, c.Stopped HStopflag, c.Memo HRemark
FROM a3.Department c;

CREATE OR REPLACE VIEW h_v_A3_Employee AS
SELECT c.ID HItemID, c.Code HNumber, e.HBarCode, c.Name HName, c.Stopped HStopflag, c.Memo HRemark
FROM a3.Employee c LEFT JOIN A3_Employee_Extend e ON e.HNumber = c.Code;

CREATE OR REPLACE VIEW h_v_A3_Material AS
SELECT c.ID HItemID, c.Code HNumber, e.HBarCode, c.Name HName, c.Spec HModel, c.Stopped HStopflag, c.Memo HRemark
FROM a3.Material c LEFT JOIN A3_Material_Extend e ON e.HNumber = c.Code;

CREATE OR REPLACE VIEW h_v_A3_Supplier AS
SELECT c.ID HItemID, c.Code HNumber, e.HBarCode, c.Name HName, c.Stopped HStopflag, c.Memo HRemark
FROM a3.Supplier c LEFT JOIN A3_Supplier_Extend e ON e.HNumber = c.Code;

CREATE OR REPLACE VIEW h_v_A3_WareHouse AS
SELECT c.ID HItemID, c.Code HNumber, e.HBarCode, c.Name HName, c.Stopped HStopflag, c.Memo HRemark
FROM a3.Warehouse c LEFT JOIN A3_WareHouse_Extend e ON e.HNumber = c.Code;

-- IF 视图
CREATE OR REPLACE VIEW h_v_IF_Department AS
SELECT c.ID HItemID, c.Code HNumber, c.Name HName, c.Stopped HStopflag
FROM if_db.Department c;

CREATE OR REPLACE VIEW h_v_IF_Emp AS
SELECT c.ID HItemID, c.Code HNumber, c.Name HName, c.Stopped HStopflag, c.GroupID HGroupID, c.EmpRate HEmpRate,
  c.CTPrjID HCTPrjID, c.WorkTypeID HWorkTypeID, c.EmpType HEmpType, c.PostID HPostID
FROM if_db.Employee c;

CREATE OR REPLACE VIEW h_v_IF_Group AS
SELECT c.ID HItemID, c.Code HNumber, c.Name HName, c.Stopped HStopflag
FROM if_db.WorkGroup c;

-- 选择窗体按列位置读：内码、代码、名称、规格、单位代码、单位名称、单位内码
CREATE OR REPLACE VIEW h_v_IF_Material AS
SELECT c.ID HItemID, c.Code HNumber, c.Name HName, c.Spec HModel, u.Code HUnitNumber, u.Name HUnitName, c.UnitID HUnitID,
  c.Stopped HStopflag
FROM if_db.Material c LEFT JOIN if_db.Unit u ON u.ID = c.UnitID;

CREATE OR REPLACE VIEW h_v_IF_MouldStock AS
SELECT c.ID HItemID, c.Code HNumber, c.Name HName, c.Stopped HStopflag
FROM if_db.MouldStock c;

CREATE OR REPLACE VIEW h_v_IF_Process AS
SELECT c.ID HItemID, c.Code HNumber, c.Name HName, c.Stopped HStopflag
FROM if_db.Process c;

-- XF 部门，ClsCNK32 读取
USE k32;

CREATE OR REPLACE VIEW h_v_xf_Department AS
SELECT c.Code HNumber, c.Name HName
FROM xf.Department c;
