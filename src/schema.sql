-- The program's database (MariaDB). scripts/db-server loads it into a new database.

-- The six company (site) slots.
CREATE TABLE sites (
  site_id INT NOT NULL PRIMARY KEY,
  name VARCHAR(100) NOT NULL DEFAULT '',
  adr1 VARCHAR(100) NOT NULL DEFAULT '',
  adr2 VARCHAR(100) NOT NULL DEFAULT '',
  adr3 VARCHAR(100) NOT NULL DEFAULT '',
  adr4 VARCHAR(100) NOT NULL DEFAULT '',
  adr5 VARCHAR(100) NOT NULL DEFAULT '',
  adr6 VARCHAR(100) NOT NULL DEFAULT '',
  phone VARCHAR(50) NOT NULL DEFAULT '',
  fax VARCHAR(50) NOT NULL DEFAULT '',
  code VARCHAR(20) NOT NULL DEFAULT ''
);
INSERT INTO sites (site_id, name, code) VALUES (1, 'My company', 'MC'), (2, '', ''), (3, '', ''), (4, '', ''), (5, '', ''), (6, '', '');

-- The settings the program persists, by name.
CREATE TABLE usersettings (
  name VARCHAR(190) NOT NULL PRIMARY KEY,
  value TEXT NOT NULL,
  extra TEXT NOT NULL
);
INSERT INTO usersettings (name, value, extra) VALUES ('CurrentSite', '1', '');

-- The address book: suppliers (kind 1), customers (kind 2) and other addresses (kind 3).
CREATE TABLE supplierAddress (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  seq INT NOT NULL DEFAULT 0,
  name VARCHAR(100) NOT NULL DEFAULT '',
  adr1 VARCHAR(100) NOT NULL DEFAULT '',
  adr2 VARCHAR(100) NOT NULL DEFAULT '',
  adr3 VARCHAR(100) NOT NULL DEFAULT '',
  adr4 VARCHAR(100) NOT NULL DEFAULT '',
  adr5 VARCHAR(100) NOT NULL DEFAULT '',
  reference VARCHAR(100) NOT NULL DEFAULT '',
  contact VARCHAR(100) NOT NULL DEFAULT '',
  phone VARCHAR(50) NOT NULL DEFAULT '',
  mobile VARCHAR(50) NOT NULL DEFAULT '',
  fax VARCHAR(50) NOT NULL DEFAULT '',
  email VARCHAR(100) NOT NULL DEFAULT '',
  website VARCHAR(100) NOT NULL DEFAULT '',
  code VARCHAR(20) NOT NULL DEFAULT '',
  groupCode VARCHAR(20) NOT NULL DEFAULT ''
);
CREATE TABLE customerAddress LIKE supplierAddress;
CREATE TABLE otherAddress LIKE supplierAddress;

-- Notes of records, by kind of record ('SUP', 'CUS', 'OTH': the address book's kinds).
CREATE TABLE notes (
  kind CHAR(3) NOT NULL,
  recordId INT NOT NULL,
  notes TEXT NOT NULL,
  PRIMARY KEY (kind, recordId)
);

-- The data-maintenance list (RecordGridPanel2) shows the address book's three kinds under its Japanese names.
CREATE VIEW 製造指図 AS SELECT id AS 指図ID, id, 1 AS kind, name, adr1 AS 製造指図番号, adr2 AS 注文番号, adr3 AS 伝票番号, adr4 AS 顧客注文番号, adr5, reference, contact, phone, mobile AS 単位, fax, email AS 指図FLG, website AS 工事状況, code FROM supplierAddress;
CREATE VIEW 品目 AS SELECT id AS 指図ID, id, 2 AS kind, name, adr1 AS 製造指図番号, adr2 AS 注文番号, adr3 AS 伝票番号, adr4 AS 顧客注文番号, adr5, reference, contact, phone, mobile AS 単位, fax, email AS 指図FLG, website AS 工事状況, code FROM customerAddress;
CREATE VIEW 構成表 AS SELECT id AS 指図ID, id, 3 AS kind, name, adr1 AS 製造指図番号, adr2 AS 注文番号, adr3 AS 伝票番号, adr4 AS 顧客注文番号, adr5, reference, contact, phone, mobile AS 単位, fax, email AS 指図FLG, website AS 工事状況, code FROM otherAddress;
