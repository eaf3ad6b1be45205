-- The program's own database (HDB): numbering, log and the code-prefix update that the base-data classes share.
USE hdb;

CREATE OR REPLACE TABLE Xt_BillID (
  HBillType varchar(20) NOT NULL PRIMARY KEY,
  HMaxID bigint NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE Xt_BillCode (
  HBillType varchar(20) NOT NULL PRIMARY KEY,
  HPreFix varchar(20) NOT NULL DEFAULT '',
  HMaxNo bigint NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE Xt_Log (
  HItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  HModule varchar(100),
  HText varchar(1000),
  HUser varchar(100),
  HDate datetime
);

DELIMITER $$

-- 新单据内码：每种单据各自递增
CREATE OR REPLACE PROCEDURE h_p_Xt_CreateBillID(IN HBillType varchar(20))
BEGIN
  INSERT INTO Xt_BillID (HBillType, HMaxID) VALUES (HBillType, 1)
    ON DUPLICATE KEY UPDATE HMaxID = HMaxID + 1;
  SELECT HMaxID AS HInterID FROM Xt_BillID WHERE Xt_BillID.HBillType = HBillType;
END$$

-- 新单据号：前缀（未设置时为单据类型）加6位流水号；HSave=1 时占用该号
CREATE OR REPLACE PROCEDURE h_p_Xt_CreateBillCode(IN HBillType varchar(20), IN HSave int)
BEGIN
  INSERT IGNORE INTO Xt_BillCode (HBillType, HPreFix, HMaxNo) VALUES (HBillType, HBillType, 0);
  SELECT CONCAT(HPreFix, LPAD(HMaxNo + 1, 6, '0')) AS HBillNo FROM Xt_BillCode WHERE Xt_BillCode.HBillType = HBillType;
  IF HSave = 1 THEN
    UPDATE Xt_BillCode SET HMaxNo = HMaxNo + 1 WHERE Xt_BillCode.HBillType = HBillType;
  END IF;
END$$

-- 代码改变后，把以旧代码为前缀的记录改为新前缀（下级随上级改码）
CREATE OR REPLACE PROCEDURE h_p_Gy_UpdateNumber(IN HTableName varchar(100), IN HNewNumber varchar(200), IN HOldNumber varchar(200))
BEGIN
  IF HNewNumber <> HOldNumber THEN
    SET @h_sql = CONCAT('UPDATE ', HTableName, ' SET HNumber = CONCAT(?, SUBSTRING(HNumber, CHAR_LENGTH(?) + 1)) WHERE LEFT(HNumber, CHAR_LENGTH(?)) = ?');
    SET @h_new = HNewNumber;
    SET @h_old = HOldNumber;
    PREPARE h_stmt FROM @h_sql;
    EXECUTE h_stmt USING @h_new, @h_old, @h_old, @h_old;
    DEALLOCATE PREPARE h_stmt;
  END IF;
END$$

DELIMITER ;
