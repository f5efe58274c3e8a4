-- Stand-in for the maker's log database: the table the program's NLog database target writes
-- errors into (see AddNlogDatabaseTarget), on this machine's MariaDB server.
CREATE DATABASE IF NOT EXISTS dmupload_log;
CREATE USER IF NOT EXISTS 'dmupload'@'localhost' IDENTIFIED BY 'dmupload';
CREATE USER IF NOT EXISTS 'dmupload'@'127.0.0.1' IDENTIFIED BY 'dmupload';
GRANT INSERT, SELECT ON dmupload_log.* TO 'dmupload'@'localhost';
GRANT INSERT, SELECT ON dmupload_log.* TO 'dmupload'@'127.0.0.1';
CREATE TABLE IF NOT EXISTS dmupload_log.Log (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    Logged DATETIME NOT NULL,
    Level VARCHAR(10) NOT NULL,
    Logger VARCHAR(250),
    Message TEXT,
    Exception TEXT,
    MachineName VARCHAR(250),
    AppVersion VARCHAR(50)
);
