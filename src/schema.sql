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
