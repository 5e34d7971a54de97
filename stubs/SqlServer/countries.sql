CREATE TABLE Country (CountryId INTEGER PRIMARY KEY, Name NVARCHAR(100) NOT NULL, Code NVARCHAR(10) NOT NULL);
INSERT INTO Country (Name, Code) VALUES ('Australia', 'AU');
INSERT INTO Country (Name, Code) VALUES ('Canada', 'CA');
INSERT INTO Country (Name, Code) VALUES ('Germany', 'DE');
INSERT INTO Country (Name, Code) VALUES ('Japan', 'JP');
INSERT INTO Country (Name, Code) VALUES ('Singapore', 'SG');
