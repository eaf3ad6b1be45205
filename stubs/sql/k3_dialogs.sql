-- Stand-in for the K3 package's departments, employees, suppliers and warehouses (K3 can't be had here): only the columns that the h_v_K3_* lookup views read.
USE k3;

-- 部门
CREATE OR REPLACE TABLE t_Department (
  FItemID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  FNumber varchar(80) NOT NULL DEFAULT '',
  FName varchar(255) NOT NULL DEFAULT '',
  FDeleted smallint NOT NULL DEFAULT 0
);

-- 职员
CREATE OR REPLACE TABLE t_Emp LIKE t_Department;

-- 供应商
CREATE OR REPLACE TABLE t_Supplier LIKE t_Department;

-- 仓库
CREATE OR REPLACE TABLE t_Stock LIKE t_Department;
