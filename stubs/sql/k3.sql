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
  FDeleted smallint NOT NULL DEFAULT 0
);

-- 用户
CREATE OR REPLACE TABLE t_User (
  FUserID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  FName varchar(80) NOT NULL DEFAULT ''
);
