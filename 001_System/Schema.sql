-- MariaDB schema: the paging procedure Sp_BasePager, and a table and a view for each entity.
-- It can be loaded again over itself: tables and views are made anew.

DELIMITER //
CREATE OR REPLACE PROCEDURE Sp_BasePager(
    IN p_tableName VARCHAR(200),
    IN p_strWhere VARCHAR(2000),
    IN p_orderColumn VARCHAR(200),
    IN p_orderStyle VARCHAR(20),
    IN p_pageIndex INT,
    IN p_pageSize INT,
    OUT p_totalRecords INT)
BEGIN
    -- p_strWhere is a condition without WHERE; empty means all rows. p_pageIndex counts from 1.
    DECLARE whereSql VARCHAR(2100) DEFAULT '';
    DECLARE orderSql VARCHAR(250) DEFAULT '';
    IF IFNULL(p_strWhere, '') <> '' THEN
        SET whereSql = CONCAT(' WHERE ', p_strWhere);
    END IF;
    IF IFNULL(p_orderColumn, '') <> '' THEN
        SET orderSql = CONCAT(' ORDER BY ', p_orderColumn, ' ', IFNULL(p_orderStyle, ''));
    END IF;
    SET @pagerSql = CONCAT('SELECT COUNT(*) INTO @pagerTotal FROM ', p_tableName, whereSql);
    PREPARE pagerStatement FROM @pagerSql;
    EXECUTE pagerStatement;
    DEALLOCATE PREPARE pagerStatement;
    SET p_totalRecords = @pagerTotal;
    SET @pagerSql = CONCAT('SELECT * FROM ', p_tableName, whereSql, orderSql,
        ' LIMIT ', GREATEST(p_pageIndex - 1, 0) * p_pageSize, ', ', p_pageSize);
    PREPARE pagerStatement FROM @pagerSql;
    EXECUTE pagerStatement;
    DEALLOCATE PREPARE pagerStatement;
END //
DELIMITER ;

-- CALNERO.Entity.Api.ApiAutoSqlEntity
CREATE OR REPLACE TABLE cb_apiautosql (
    id INT AUTO_INCREMENT PRIMARY KEY,
    sqlstring TEXT,
    module VARCHAR(100),
    method VARCHAR(100),
    sqltype VARCHAR(50),
    resultparam VARCHAR(500),
    tablename VARCHAR(100),
    fields VARCHAR(1000),
    conditions VARCHAR(1000),
    remark VARCHAR(500),
    createdate DATETIME,
    createuserid VARCHAR(50),
    createusername VARCHAR(50),
    modifydate DATETIME,
    modifyuserid VARCHAR(50),
    modifyusername VARCHAR(50),
    partorg VARCHAR(50),
    httpmethod VARCHAR(20),
    operation VARCHAR(100)
) DEFAULT CHARSET = utf8mb4;
CREATE OR REPLACE VIEW v_cb_apiautosql AS SELECT * FROM cb_apiautosql;

-- CALNERO.Entity.VIP.VipSaleProductEntity
CREATE OR REPLACE TABLE vip_vipsaleproduct (
    id INT AUTO_INCREMENT PRIMARY KEY,
    salecode VARCHAR(50),
    salename VARCHAR(100),
    description VARCHAR(500),
    imgurl VARCHAR(500),
    price DECIMAL(18, 2),
    userprice DECIMAL(18, 2),
    isstop INT,
    days INT,
    orderby INT,
    deault1 VARCHAR(50),
    deault2 VARCHAR(50),
    xflag INT,
    companyid VARCHAR(50),
    issub INT,
    ducttype INT,
    createuserid VARCHAR(50),
    createusername VARCHAR(50),
    modifydate DATETIME,
    modifyuserid VARCHAR(50),
    partorg VARCHAR(50)
) DEFAULT CHARSET = utf8mb4;
CREATE OR REPLACE VIEW v_vip_vipsaleproduct AS SELECT * FROM vip_vipsaleproduct;

-- CALNERO.Entity.Vip.FormLeaveEntity: the ORM leaves Id out of its inserts, so the database makes it.
CREATE OR REPLACE TABLE Demo_FormLeave (
    Id VARCHAR(36) NOT NULL DEFAULT (UUID()) PRIMARY KEY,
    Type INT,
    Num INT,
    Reason VARCHAR(500),
    BeginDate DATETIME,
    EndDate DATETIME,
    FileId VARCHAR(100),
    CreateDate DATETIME,
    CreateUserId VARCHAR(50)
) DEFAULT CHARSET = utf8mb4;
CREATE OR REPLACE VIEW v_Demo_FormLeave AS SELECT * FROM Demo_FormLeave;

-- CALNERO.Entity.Demo.CodeBuilderDemoEntity and CALNERO.Entity.Vip.CodeBuilderDemoEntity
CREATE OR REPLACE TABLE t_codebuilderdemo1 (
    id INT AUTO_INCREMENT PRIMARY KEY,
    demoname VARCHAR(100),
    demotype VARCHAR(50),
    remark VARCHAR(500)
) DEFAULT CHARSET = utf8mb4;
CREATE OR REPLACE VIEW v_t_codebuilderdemo1 AS SELECT * FROM t_codebuilderdemo1;

-- CALNERO.Entity.CodeBuilder.TableModuleEntity
CREATE OR REPLACE TABLE cb_tablemodule (
    id INT AUTO_INCREMENT PRIMARY KEY,
    modulename VARCHAR(100),
    description VARCHAR(500),
    remark VARCHAR(500)
) DEFAULT CHARSET = utf8mb4;
CREATE OR REPLACE VIEW v_cb_tablemodule AS SELECT * FROM cb_tablemodule;

-- CALNERO.Entity.AGVCarEntity
CREATE OR REPLACE TABLE tabagvcar (
    id INT AUTO_INCREMENT PRIMARY KEY,
    aGVNo VARCHAR(50),
    aGVSite VARCHAR(50),
    iState INT,
    isRun INT,
    netAddress VARCHAR(100),
    aGVAddress VARCHAR(100)
) DEFAULT CHARSET = utf8mb4;
CREATE OR REPLACE VIEW v_tabagvcar AS SELECT * FROM tabagvcar;

-- CALNERO.Entity.Other.ORMTESTEntity
CREATE OR REPLACE TABLE t_ormtest (
    id INT AUTO_INCREMENT PRIMARY KEY,
    testName VARCHAR(100),
    remrk VARCHAR(500),
    createdate DATETIME,
    createuserid VARCHAR(50),
    createusername VARCHAR(50),
    modifydate DATETIME,
    modifyuserid VARCHAR(50),
    modifyusername VARCHAR(50),
    partorg VARCHAR(50)
) DEFAULT CHARSET = utf8mb4;
CREATE OR REPLACE VIEW v_t_ormtest AS SELECT * FROM t_ormtest;
