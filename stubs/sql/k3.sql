-- Stand-in for the K3 package's database (K3 can't be had here): only the tables and columns that this
-- program's code and its h_v_K3_* views read or write, made from those callers.
USE k3;

-- 物料
CREATE OR REPLACE TABLE t_ICItem (
  FItemID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  FNumber varchar(80) NOT NULL DEFAULT '',
  FName varchar(255) NOT NULL DEFAULT '',
  FModel varchar(255),
  FUnitID int NOT NULL DEFAULT 0,
  FDeleted smallint NOT NULL DEFAULT 0,
  FQtyDecimal smallint NOT NULL DEFAULT 0,
  FPriceDecimal smallint NOT NULL DEFAULT 0,
  FNote varchar(255)
);

-- 用户（FDescription：职位）
CREATE OR REPLACE TABLE t_User (
  FUserID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  FName varchar(80) NOT NULL DEFAULT '',
  FDescription varchar(255)
);

-- 币别
CREATE OR REPLACE TABLE t_Currency (
  FCurrencyID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  FNumber varchar(80) NOT NULL DEFAULT '',
  FName varchar(255) NOT NULL DEFAULT '',
  FDeleted smallint NOT NULL DEFAULT 0,
  FNote varchar(255)
);

-- 计量单位
CREATE OR REPLACE TABLE t_MeasureUnit (
  FMeasureUnitID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  FNumber varchar(80) NOT NULL DEFAULT '',
  FName varchar(255) NOT NULL DEFAULT '',
  FDeleted smallint NOT NULL DEFAULT 0,
  FNote varchar(255)
);

-- 客户（FDetail：明细）
CREATE OR REPLACE TABLE t_Organization (
  FItemID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  FNumber varchar(80) NOT NULL DEFAULT '',
  FName varchar(255) NOT NULL DEFAULT '',
  FDetail smallint NOT NULL DEFAULT 1,
  FDeleted smallint NOT NULL DEFAULT 0,
  FNote varchar(255)
);

-- 设备
CREATE OR REPLACE TABLE t_Equipment (
  FItemID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  FNumber varchar(80) NOT NULL DEFAULT '',
  FName varchar(255) NOT NULL DEFAULT '',
  FDeleted smallint NOT NULL DEFAULT 0,
  FNote varchar(255)
);

-- 班组
CREATE OR REPLACE TABLE t_WorkGroup (
  FItemID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  FNumber varchar(80) NOT NULL DEFAULT '',
  FName varchar(255) NOT NULL DEFAULT '',
  FDeleted smallint NOT NULL DEFAULT 0,
  FNote varchar(255)
);

-- 物料分类
CREATE OR REPLACE TABLE t_ICItemGroup (
  FItemID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  FNumber varchar(80) NOT NULL DEFAULT '',
  FName varchar(255) NOT NULL DEFAULT ''
);

-- 辅助属性
CREATE OR REPLACE TABLE t_AuxItem (
  FItemID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  FNumber varchar(80) NOT NULL DEFAULT '',
  FName varchar(255) NOT NULL DEFAULT '',
  FDeleted smallint NOT NULL DEFAULT 0
);

-- 等量分类
CREATE OR REPLACE TABLE t_StockPlaceWeight (
  FItemID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  FNumber varchar(80) NOT NULL DEFAULT '',
  FName varchar(255) NOT NULL DEFAULT '',
  FDeleted smallint NOT NULL DEFAULT 0
);

-- 模具
CREATE OR REPLACE TABLE t_Mould (
  FItemID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  FNumber varchar(80) NOT NULL DEFAULT '',
  FName varchar(255) NOT NULL DEFAULT ''
);
