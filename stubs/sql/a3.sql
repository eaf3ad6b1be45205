-- Stand-in for the A3 system's database (A3 can't be had here): only the tables and columns that the
-- program's h_v_A3_* views read, made from those views and their classes.
USE a3;

CREATE OR REPLACE TABLE Currency (
  ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code varchar(80) NOT NULL DEFAULT '',
  Name varchar(255) NOT NULL DEFAULT '',
  Stopped tinyint(1) NOT NULL DEFAULT 0,
  Memo varchar(255)
);

CREATE OR REPLACE TABLE Customer LIKE Currency;
CREATE OR REPLACE TABLE Department LIKE Currency;
CREATE OR REPLACE TABLE Employee LIKE Currency;
CREATE OR REPLACE TABLE Supplier LIKE Currency;
CREATE OR REPLACE TABLE Warehouse LIKE Currency;

-- 物料（Spec：规格型号）
CREATE OR REPLACE TABLE Material (
  ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code varchar(80) NOT NULL DEFAULT '',
  Name varchar(255) NOT NULL DEFAULT '',
  Spec varchar(255),
  Stopped tinyint(1) NOT NULL DEFAULT 0,
  Memo varchar(255)
);
