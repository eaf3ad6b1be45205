-- 计量单位
USE hdb;

CREATE OR REPLACE TABLE Gy_Unit (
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
  HRate float NOT NULL DEFAULT 1,
  HStandard tinyint(1) NOT NULL DEFAULT 0
);
