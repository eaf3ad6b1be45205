-- Stand-in for the K3 package's customers (K3 can't be had here): only the columns that h_v_K3_GetCusAndBarCodeList reads.
USE k3;

-- 客户
CREATE OR REPLACE TABLE t_Organization (
  FItemID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  FNumber varchar(80) NOT NULL DEFAULT '',
  FName varchar(255) NOT NULL DEFAULT ''
);
