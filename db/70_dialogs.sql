-- The program's lookups over K3's departments, employees, suppliers and warehouses, which the bill query-condition dialog opens.
USE hdb;

CREATE OR REPLACE VIEW h_v_K3_Department AS
SELECT c.FItemID HItemID, c.FNumber HNumber, c.FName HName, c.FDeleted HStopflag
FROM k3.t_Department c;

CREATE OR REPLACE VIEW h_v_K3_Employee AS
SELECT c.FItemID HItemID, c.FNumber HNumber, c.FName HName, c.FDeleted HStopflag
FROM k3.t_Emp c;

CREATE OR REPLACE VIEW h_v_K3_Supplier AS
SELECT c.FItemID HItemID, c.FNumber HNumber, c.FName HName, c.FDeleted HStopflag
FROM k3.t_Supplier c;

CREATE OR REPLACE VIEW h_v_K3_Warehouse AS
SELECT c.FItemID HItemID, c.FNumber HNumber, c.FName HName, c.FDeleted HStopflag
FROM k3.t_Stock c;
