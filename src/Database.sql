-- The log tables and the stored procedures that GetData calls, for MariaDB.
-- Loading it again keeps the rows that are already logged.
CREATE DATABASE IF NOT EXISTS GRP_Premium;
USE GRP_Premium;

CREATE TABLE IF NOT EXISTS service_log (
    id INT AUTO_INCREMENT PRIMARY KEY,
    request_uri VARCHAR(500),
    request_message LONGTEXT,
    response_message LONGTEXT,
    created_at DATETIME DEFAULT CURRENT_TIMESTAMP,
    updated_at DATETIME
);

CREATE TABLE IF NOT EXISTS error_log (
    id INT AUTO_INCREMENT PRIMARY KEY,
    request_uri VARCHAR(500),
    error_message TEXT,
    stack_trace TEXT,
    created_at DATETIME DEFAULT CURRENT_TIMESTAMP
);

DELIMITER //

CREATE OR REPLACE PROCEDURE sp_TPA_InsertServiceLog(IN RequestUri VARCHAR(500), IN RequestMessage LONGTEXT)
BEGIN
    INSERT INTO service_log (request_uri, request_message) VALUES (RequestUri, RequestMessage);
    SELECT LAST_INSERT_ID();
END //

CREATE OR REPLACE PROCEDURE SP_UpdateLogs(IN Id INT, IN ResMessage LONGTEXT)
BEGIN
    UPDATE service_log SET response_message = ResMessage, updated_at = CURRENT_TIMESTAMP WHERE service_log.id = Id;
END //

CREATE OR REPLACE PROCEDURE SP_TPA_InsertErrorLog(IN RequestUri VARCHAR(500), IN ErrorMessage TEXT, IN StackTrace TEXT)
BEGIN
    INSERT INTO error_log (request_uri, error_message, stack_trace) VALUES (RequestUri, ErrorMessage, StackTrace);
END //

DELIMITER ;

-- The account that the connection string in Web.config names.
CREATE USER IF NOT EXISTS 'grp_premium'@'localhost' IDENTIFIED BY 'grp_premium';
GRANT ALL ON GRP_Premium.* TO 'grp_premium'@'localhost';
