-- Stand-in for the IF system's database (IF can't be had here): only the tables and columns that the
-- program's h_v_IF_* views read, made from those views and their classes.
USE if_db;

CREATE OR REPLACE TABLE Department (
  ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code varchar(80) NOT NULL DEFAULT '',
  Name varchar(255) NOT NULL DEFAULT '',
  Stopped tinyint(1) NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE WorkGroup LIKE Department;
CREATE OR REPLACE TABLE MouldStock LIKE Department;
CREATE OR REPLACE TABLE Process LIKE Department;
CREATE OR REPLACE TABLE Unit LIKE Department;

-- 职员：班组、计件系数、计件方案、工种、人员类别、岗位
CREATE OR REPLACE TABLE Employee (
  ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code varchar(80) NOT NULL DEFAULT '',
  Name varchar(255) NOT NULL DEFAULT '',
  Stopped tinyint(1) NOT NULL DEFAULT 0,
  GroupID int NOT NULL DEFAULT 0,
  EmpRate double NOT NULL DEFAULT 0,
  CTPrjID int NOT NULL DEFAULT 0,
  WorkTypeID int NOT NULL DEFAULT 0,
  EmpType varchar(50),
  PostID int NOT NULL DEFAULT 0
);

-- 物料（Spec：规格型号）
CREATE OR REPLACE TABLE Material (
  ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code varchar(80) NOT NULL DEFAULT '',
  Name varchar(255) NOT NULL DEFAULT '',
  Spec varchar(255),
  UnitID int NOT NULL DEFAULT 0,
  Stopped tinyint(1) NOT NULL DEFAULT 0
);
