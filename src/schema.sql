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
  Phone VARCHAR(50) NOT NULL DEFAULT '',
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
  Phone VARCHAR(50) NOT NULL DEFAULT '',
  mobile VARCHAR(50) NOT NULL DEFAULT '',
  fax VARCHAR(50) NOT NULL DEFAULT '',
  Email VARCHAR(100) NOT NULL DEFAULT '',
  website VARCHAR(100) NOT NULL DEFAULT '',
  code VARCHAR(20) NOT NULL DEFAULT '',
  groupCode VARCHAR(20) NOT NULL DEFAULT '',
  rate DOUBLE NOT NULL DEFAULT 1
);
CREATE TABLE customerAddress LIKE supplierAddress;
CREATE TABLE otherAddress LIKE supplierAddress;

-- Notes of records, by kind of record ('SUP', 'CUS', 'OTH': the address book's kinds; 'ORD' a customer
-- order, 'DSP' a delivery note).
CREATE TABLE notes (
  kind CHAR(3) NOT NULL,
  recordId INT NOT NULL,
  notes TEXT NOT NULL,
  PRIMARY KEY (kind, recordId)
);

-- The group codes given to addresses, with how often each was given.
CREATE TABLE groupCodes (
  code VARCHAR(20) NOT NULL PRIMARY KEY,
  uses INT NOT NULL DEFAULT 0
);

-- The data-maintenance list (RecordGridPanel2) shows the address book's three kinds under its Japanese names.
CREATE VIEW 製造指図 AS SELECT id AS 指図ID, id, 1 AS kind, name, adr1 AS 製造指図番号, adr2 AS 注文番号, adr3 AS 伝票番号, adr4 AS 顧客注文番号, adr5, reference, contact, Phone, mobile AS 単位, fax, Email AS 指図FLG, website AS 工事状況, code FROM supplierAddress;
CREATE VIEW 品目 AS SELECT id AS 指図ID, id, 2 AS kind, name, adr1 AS 製造指図番号, adr2 AS 注文番号, adr3 AS 伝票番号, adr4 AS 顧客注文番号, adr5, reference, contact, Phone, mobile AS 単位, fax, Email AS 指図FLG, website AS 工事状況, code FROM customerAddress;
CREATE VIEW 構成表 AS SELECT id AS 指図ID, id, 3 AS kind, name, adr1 AS 製造指図番号, adr2 AS 注文番号, adr3 AS 伝票番号, adr4 AS 顧客注文番号, adr5, reference, contact, Phone, mobile AS 単位, fax, Email AS 指図FLG, website AS 工事状況, code FROM otherAddress;

-- The parts list's column captions (one row; "X-Select" = not set).
CREATE TABLE Settings (
  CustomColumnPartnumber VARCHAR(50) NOT NULL DEFAULT 'X-Select',
  CustomColumnLocation VARCHAR(50) NOT NULL DEFAULT 'X-Select',
  CustomColumnName VARCHAR(50) NOT NULL DEFAULT 'X-Select',
  CustomColumnRequestedFg VARCHAR(50) NOT NULL DEFAULT 'X-Select',
  CustomColumnRequestedIssue VARCHAR(50) NOT NULL DEFAULT 'X-Select'
);
INSERT INTO Settings () VALUES ();

-- Parts (drawings). drw_stock is the stock over all sites; drw_leadDays is text (the card's "Days" may be
-- left empty); drw_makeType is 'Buy', 'Make' or 'Sub'; drw_allocated
-- (and a site row's itm_allocated) is what production orders have reserved.
CREATE TABLE drawings (
  drw_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  drw_number VARCHAR(50) NOT NULL DEFAULT '',
  drw_name VARCHAR(100) NOT NULL DEFAULT '',
  drw_revision VARCHAR(20) NOT NULL DEFAULT '',
  drw_oldRevision VARCHAR(20) NOT NULL DEFAULT '',
  drw_class VARCHAR(10) NOT NULL DEFAULT '0',
  drw_category VARCHAR(50) NOT NULL DEFAULT '',
  drw_make TINYINT(1) NOT NULL DEFAULT 0,
  drw_leadDays VARCHAR(10) NOT NULL DEFAULT '',
  drw_primarySupplier VARCHAR(150) NOT NULL DEFAULT '',
  drw_notApprovedQty DOUBLE NOT NULL DEFAULT 0,
  drw_approvedQty DOUBLE NOT NULL DEFAULT 0,
  drw_masterCompany INT NOT NULL DEFAULT 1,
  drw_pmStdMasterId INT NOT NULL DEFAULT 0,
  drw_reqProdPm INT NOT NULL DEFAULT 0,
  drw_reqProdFgPartnumber VARCHAR(50) NULL,
  drw_reqProdFgRevision VARCHAR(20) NULL,
  drw_reqProdFgApprovedQty DOUBLE NOT NULL DEFAULT 0,
  drw_reqProdFgApprovedDate DATE NULL,
  drw_reqProdCurrentQty DOUBLE NOT NULL DEFAULT 0,
  drw_quantityInputRequired DOUBLE NOT NULL DEFAULT 0,
  drw_exceptionalQty DOUBLE NOT NULL DEFAULT 0,
  drw_field1 VARCHAR(100) NOT NULL DEFAULT '',
  drw_field2 VARCHAR(100) NOT NULL DEFAULT '',
  drw_field3 VARCHAR(100) NOT NULL DEFAULT '',
  drw_field4 VARCHAR(100) NOT NULL DEFAULT '',
  drw_field5 VARCHAR(100) NOT NULL DEFAULT '',
  drw_scrapPercent INT NOT NULL DEFAULT 0,
  drw_location VARCHAR(50) NOT NULL DEFAULT '',
  drw_stock DOUBLE NOT NULL DEFAULT 0,
  drw_minStock DOUBLE NOT NULL DEFAULT 0,
  drw_supplierDays INT NOT NULL DEFAULT 0,
  drw_makeType VARCHAR(4) NOT NULL DEFAULT '',
  drw_salesPrice DOUBLE NOT NULL DEFAULT 0,
  drw_costPrice DOUBLE NOT NULL DEFAULT 0,
  drw_markup DOUBLE NOT NULL DEFAULT 0,
  drw_allocated DOUBLE NOT NULL DEFAULT 0
) AUTO_INCREMENT=1001;

-- The captions of the part card's five extra fields, the same for every part (one row; "?" = not in use).
CREATE TABLE partFieldCaptions (
  caption1 VARCHAR(50) NOT NULL DEFAULT '?',
  caption2 VARCHAR(50) NOT NULL DEFAULT '?',
  caption3 VARCHAR(50) NOT NULL DEFAULT '?',
  caption4 VARCHAR(50) NOT NULL DEFAULT '?',
  caption5 VARCHAR(50) NOT NULL DEFAULT '?'
);
INSERT INTO partFieldCaptions () VALUES ();

-- A part's row at a site (itm_master = site: stock and figures) or at a sub-location of it (itm_master =
-- the part). Part ids start above the site ids so that the two never meet.
CREATE TABLE subParts (
  itm_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  itm_drawing INT NOT NULL,
  itm_master INT NOT NULL,
  itm_location VARCHAR(50) NOT NULL DEFAULT '',
  itm_revision VARCHAR(20) NOT NULL DEFAULT '',
  itm_oldRevision VARCHAR(20) NOT NULL DEFAULT '',
  itm_specialTerm VARCHAR(100) NOT NULL DEFAULT '',
  itm_attachmentUrl VARCHAR(255) NOT NULL DEFAULT '',
  itm_positionChild VARCHAR(50) NOT NULL DEFAULT '',
  itm_requestedChild VARCHAR(50) NOT NULL DEFAULT '',
  itm_digitalCopies INT NOT NULL DEFAULT 0,
  itm_quantityOnProperStock DOUBLE NOT NULL DEFAULT 0,
  itm_quantityCovered DOUBLE NOT NULL DEFAULT 0,
  itm_quantityCoveredRetracted DOUBLE NOT NULL DEFAULT 0,
  itm_quantityCoveredIssue DOUBLE NOT NULL DEFAULT 0,
  itm_remaining DOUBLE NOT NULL DEFAULT 0,
  itm_remainingIssue DOUBLE NOT NULL DEFAULT 0,
  itm_remainingRetracted DOUBLE NOT NULL DEFAULT 0,
  itm_qtyScrapped DOUBLE NOT NULL DEFAULT 0,
  itm_qtyScrappedIssue DOUBLE NOT NULL DEFAULT 0,
  itm_qtyScrappedRetracted DOUBLE NOT NULL DEFAULT 0,
  itm_qtyOnFG DOUBLE NOT NULL DEFAULT 0,
  itm_notStarted DOUBLE NOT NULL DEFAULT 0,
  itm_mark INT NOT NULL DEFAULT 0,
  itm_allocated DOUBLE NOT NULL DEFAULT 0
);

-- A part's stock changes at a site: the change, the quantity before it, the kind ('Count' = a correction),
-- and the production order whose step made it (0 = none; a step back finds its rows by it).
CREATE TABLE subPartsHistory (
  itm_historyId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  itm_id INT NOT NULL,
  itm_lastUpdateDate DATETIME NOT NULL,
  itm_remaining DOUBLE NOT NULL DEFAULT 0,
  itm_quantityCovered DOUBLE NOT NULL DEFAULT 0,
  itm_master INT NOT NULL,
  itm_type VARCHAR(20) NOT NULL DEFAULT 'Count',
  itm_text VARCHAR(100) NOT NULL DEFAULT '',
  itm_reference VARCHAR(50) NOT NULL DEFAULT '',
  itm_job INT NOT NULL DEFAULT 0
);

-- The files attached to a record (full paths), by kind of record: 'DRW' a part, 'ORD' a customer order.
CREATE TABLE attachments (
  att_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  att_record INT NOT NULL,
  att_file VARCHAR(255) NOT NULL,
  att_kind CHAR(3) NOT NULL DEFAULT 'DRW'
);

-- Bills of materials: the part avl_drawing1 goes avl_qty times into avl_gDrawing1, at a position.
CREATE TABLE avls (
  avl_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  avl_gDrawing1 INT NOT NULL,
  avl_drawing1 INT NOT NULL,
  avl_qty DOUBLE NOT NULL DEFAULT 1,
  avl_position VARCHAR(50) NOT NULL DEFAULT ''
);

-- Planning proposals, the change history of records and work order details, which a removed part must not
-- leave behind.
CREATE TABLE pmProposals (
  pf_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  pf_pm INT NOT NULL
);

CREATE TABLE pmProposalParts (
  pfp_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  pfp_po INT NOT NULL
);

CREATE TABLE history (
  his_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  his_table VARCHAR(20) NOT NULL,
  his_itemId INT NOT NULL
);

CREATE TABLE workOrderDetails (
  wod_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  wod_drawing INT NOT NULL
);

-- A part's place in the parts list of a site.
CREATE TABLE pmStudies (
  pms_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  pms_masterDrawing INT NOT NULL,
  pms_drawing INT NOT NULL DEFAULT 0,
  pms_company INT NOT NULL DEFAULT 1,
  pms_soi INT NOT NULL DEFAULT 0,
  ospol_Id INT NOT NULL DEFAULT 0,
  ospol_orderId INT NOT NULL DEFAULT 0,
  pms_activated CHAR(1) NOT NULL DEFAULT 'N',
  pms_blankLocation CHAR(1) NOT NULL DEFAULT 'N',
  avlCustCode VARCHAR(20) NOT NULL DEFAULT ''
);

CREATE TABLE boxrecords (
  boxDrawing INT NOT NULL,
  company INT NOT NULL,
  qty DOUBLE NOT NULL DEFAULT 0
);

CREATE TABLE productionLines (
  pol_Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  pol_name VARCHAR(50) NOT NULL DEFAULT ''
);

-- Production orders (jobs): status 0 new, 1 reserved, 2 issued, 3 finished.
CREATE TABLE jobs (
  job_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  job_orderId INT NOT NULL DEFAULT 0,
  job_label VARCHAR(50) NOT NULL DEFAULT '',
  job_drawing INT NOT NULL,
  job_masterCompany INT NOT NULL DEFAULT 1,
  job_date DATE NULL,
  job_qty INT NOT NULL DEFAULT 0,
  job_produced INT NOT NULL DEFAULT 0,
  job_scrapped INT NOT NULL DEFAULT 0,
  job_status INT NOT NULL DEFAULT 0,
  job_productionLine INT NULL,
  job_archived TINYINT NOT NULL DEFAULT 0,
  job_deleted TINYINT NOT NULL DEFAULT 0,
  job_retracted TINYINT NOT NULL DEFAULT 0,
  job_forDelivery TINYINT NOT NULL DEFAULT 0,
  job_allLevels TINYINT(1) NOT NULL DEFAULT 1
);

-- The components a production order requires.
CREATE TABLE jobLineQuantities (
  plq_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  plq_job INT NOT NULL,
  plq_drawing INT NOT NULL,
  plq_company INT NOT NULL DEFAULT 1,
  plq_productionLine INT NULL,
  plq_qtyRequired DOUBLE NOT NULL DEFAULT 0
);

-- A part's suppliers: the note is "note,lead days"; the price (in the supplier's currency, its groupCode) is
-- for psu_perQty pieces.
CREATE TABLE partSuppliers (
  psu_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  psu_drawing INT NOT NULL,
  psu_supplier INT NOT NULL,
  psu_partNumber VARCHAR(50) NOT NULL DEFAULT '',
  psu_preferred TINYINT(1) NOT NULL DEFAULT 0,
  psu_note VARCHAR(100) NOT NULL DEFAULT '',
  psu_perQty DOUBLE NOT NULL DEFAULT 1,
  psu_minQty DOUBLE NOT NULL DEFAULT 1,
  psu_price DOUBLE NOT NULL DEFAULT 0
);

-- Customer orders, their lines and their delivery notes. An order's totals: the total excluding VAT (the sum
-- of the lines' amounts unless changed by hand), the VAT rate and the VAT amount.
CREATE TABLE soheaders (
  so_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  so_customer INT NOT NULL DEFAULT 0,
  so_ref VARCHAR(50) NOT NULL DEFAULT '',
  so_date DATE NULL,
  so_dueDate DATE NULL,
  so_closed TINYINT NOT NULL DEFAULT 0,
  so_masterCompany INT NOT NULL DEFAULT 1,
  so_subtotal DOUBLE NOT NULL DEFAULT 0,
  so_vatPercent DOUBLE NOT NULL DEFAULT 0,
  so_vatAmount DOUBLE NOT NULL DEFAULT 0
);

CREATE TABLE soitems (
  soi_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  soi_orderId INT NOT NULL,
  soi_drawing INT NOT NULL,
  soi_qty DOUBLE NOT NULL DEFAULT 0,
  soi_delivered DOUBLE NOT NULL DEFAULT 0,
  soi_price DOUBLE NOT NULL DEFAULT 0,
  soi_dueDate DATE NULL
);

-- A delivery note is numbered order-seq ("0012-003"); a copy keeps the seq of the note it was copied from.
CREATE TABLE despatches (
  dsp_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  dsp_orderId INT NOT NULL,
  dsp_seq INT NOT NULL DEFAULT 1,
  dsp_date DATE NULL,
  dsp_invoiceId INT NOT NULL DEFAULT 0,
  dsp_invoiceDate DATE NULL,
  dsp_masterCompany INT NOT NULL DEFAULT 1,
  dsp_sourceSeq INT NOT NULL DEFAULT 0,
  -- the note's invoice (the notes of a site with the same dsp_invoiceId): its due date, and 1 while unpaid
  dsp_invoiceDueDate DATE NULL,
  dsp_invoiceOpen TINYINT(1) NOT NULL DEFAULT 1
);

-- The lines of a delivery note: how much of a customer-order line (soitems) it delivers. The sales, despatch
-- and invoice reports read them.
CREATE TABLE despatchLines (
  dsl_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  dsl_despatchId INT NOT NULL,
  dsl_orderItem INT NOT NULL,
  dsl_qty DOUBLE NOT NULL DEFAULT 0
);

-- Purchase documents (orders) and their lines.
CREATE TABLE purchaseOrders (
  po_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  po_number VARCHAR(20) NOT NULL DEFAULT '',
  po_series VARCHAR(10) NOT NULL DEFAULT '',
  po_sequence INT NOT NULL DEFAULT 0,
  po_kind INT NOT NULL DEFAULT 0,
  po_supplier INT NOT NULL DEFAULT 0,
  po_date DATE NULL,
  po_dueDate DATE NULL,
  po_reference VARCHAR(50) NOT NULL DEFAULT '',
  po_closed TINYINT NOT NULL DEFAULT 0,
  po_masterCompany INT NOT NULL DEFAULT 1
);

CREATE TABLE purchaseOrderLines (
  pul_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  pul_orderId INT NOT NULL,
  pul_drawing INT NOT NULL,
  pul_supplierCode VARCHAR(50) NOT NULL DEFAULT '',
  pul_qty DOUBLE NOT NULL DEFAULT 0,
  pul_received DOUBLE NOT NULL DEFAULT 0,
  pul_factor DOUBLE NOT NULL DEFAULT 1,
  pul_price DOUBLE NOT NULL DEFAULT 0,
  pul_dueDate DATE NULL
);

-- Price tables (Finnish names, as the price-table page writes them): a table's header, its prices per
-- batch, the batches and the export batches they belong to.
CREATE TABLE hinnataulu (
  tunnus INT NOT NULL PRIMARY KEY,
  asnimi_lah VARCHAR(100) NOT NULL DEFAULT '',
  asnimi_toim VARCHAR(100) NOT NULL DEFAULT ''
);

CREATE TABLE hinnatauluhinta (
  tunnus INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  hinnatauluhinta_tunn INT NOT NULL,
  vientiera_tunn INT NOT NULL,
  tuoteselaus VARCHAR(200) NOT NULL DEFAULT '',
  hinta_alv0 INT NOT NULL DEFAULT 0,
  alennus INT NOT NULL DEFAULT 0,
  hekomm INT NOT NULL DEFAULT 0,
  skomentomuok INT NOT NULL DEFAULT 0,
  hinta_alv_yla DATE NULL
);

CREATE TABLE dtara (
  tunnus INT NOT NULL PRIMARY KEY,
  vientiera INT NOT NULL DEFAULT 0,
  kotieralkotunn INT NOT NULL DEFAULT 0
);

CREATE TABLE vientiera (
  tunnus INT NOT NULL PRIMARY KEY,
  vientiera VARCHAR(50) NOT NULL DEFAULT ''
);

-- A production order's stock movement as a stock history row: direction -1 for components issued, 1 for the
-- finished quantity booked (the production steps pass the quantity unsigned), kept under the order's id.
CREATE PROCEDURE addStockHistory(part INT, day DATETIME, kind VARCHAR(20), direction INT, reference VARCHAR(50), quantity DOUBLE, description VARCHAR(100), job INT, quantityBefore DOUBLE, site INT)
  INSERT INTO subPartsHistory (itm_id, itm_lastUpdateDate, itm_type, itm_remaining, itm_text, itm_reference, itm_quantityCovered, itm_master, itm_job)
  VALUES (part, day, kind, direction * quantity, description, reference, quantityBefore, site, job);
