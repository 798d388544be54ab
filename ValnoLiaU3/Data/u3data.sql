-- u3data.db: the U3 database template of a data type (Data\<DataType>\ beside the program), which
-- LocalEngine.GetFile(HttpTransferFile.DBFile) copies and fills with the active records; made
-- for each data type from this file at build (ValnoLiaU3.csproj). Columns as in
-- Data_G4A_20150430.sql, and lock.
CREATE TABLE tabMissingCarDetail (
  id integer,
  Field1 varchar(50),
  Field2 varchar(50),
  Field3 varchar(50),
  Field4 varchar(50),
  Field5 varchar(50),
  Field6 varchar(50),
  Field7 varchar(50),
  Field8 varchar(50),
  Field9 varchar(50),
  Active integer,
  lock integer
);
CREATE TABLE tabMissingPeopleDetail (
  id integer,
  Field1 varchar(50),
  Field2 varchar(50),
  Field3 varchar(50),
  Field4 varchar(50),
  Field5 varchar(50),
  Field6 varchar(50),
  Field7 varchar(50),
  Field8 varchar(50),
  Field9 varchar(50),
  Field10 varchar(50),
  Field11 varchar(50),
  Field12 varchar(50),
  Field13 varchar(50),
  Field14 varchar(50),
  Field15 varchar(50),
  Field16 varchar(50),
  Field17 varchar(50),
  Field18 varchar(50),
  Field19 varchar(50),
  Active integer,
  lock integer
);
CREATE TABLE tabSuspectDetail (
  id integer,
  Field1 varchar(50),
  Field2 varchar(50),
  Field3 varchar(50),
  Field4 varchar(50),
  Field5 varchar(50),
  Field6 varchar(50),
  Field7 varchar(50),
  Field8 varchar(50),
  Field9 varchar(50),
  Field10 varchar(50),
  Field11 varchar(50),
  Field12 varchar(50),
  Field13 varchar(50),
  Field14 varchar(50),
  Field15 varchar(50),
  Field16 varchar(50),
  Field17 varchar(50),
  Field18 varchar(50),
  Field19 varchar(50),
  Active integer,
  lock integer
);
CREATE TABLE tabMapArea (
  id integer,
  Field1 varchar(50),
  Field2 varchar(50),
  Field3 varchar(50),
  Field4 varchar(50),
  Field5 varchar(50),
  Field6 varchar(50),
  Field7 varchar(50),
  Active integer
);
CREATE TABLE tabMap (
  id integer,
  areaid integer,
  Field1 varchar(50),
  Field2 varchar(50),
  Field3 varchar(50),
  Field4 varchar(50),
  Field5 varchar(50)
);
