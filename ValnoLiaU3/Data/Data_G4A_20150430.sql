-- Data_G4A_20150430.db: the database of the local data engine (LocalEngine, Data\ beside the
-- program), made from this file at build (ValnoLiaU3.csproj); the web back end stand-in
-- (stubs/web) makes its own database from it too. The code names id, Active, areaid and the
-- version columns; the other columns are as many as the copies into the U3 database take
-- (LocalEngine.CreateMissingCarDB ...: u3data.sql), named FieldN.
CREATE TABLE tabmissingcardetail (
  id integer NOT NULL,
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
  PRIMARY KEY(id)
);
CREATE TABLE tabmissingpeopledetail (
  id integer NOT NULL,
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
  PRIMARY KEY(id)
);
CREATE TABLE tabsuspectdetail (
  id integer NOT NULL,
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
  PRIMARY KEY(id)
);
CREATE TABLE tabmaparea (
  id integer NOT NULL,
  Field1 varchar(50),
  Field2 varchar(50),
  Field3 varchar(50),
  Field4 varchar(50),
  Field5 varchar(50),
  Field6 varchar(50),
  Field7 varchar(50),
  Active integer,
  PRIMARY KEY(id)
);
CREATE TABLE tabmap (
  id integer NOT NULL,
  areaid integer,
  Field1 varchar(50),
  Field2 varchar(50),
  Field3 varchar(50),
  Field4 varchar(50),
  Field5 varchar(50),
  PRIMARY KEY(id)
);
CREATE TABLE tabmapgrid (
  id integer NOT NULL,
  areaid integer,
  Field1 varchar(50),
  PRIMARY KEY(id)
);
CREATE TABLE tabradiodbsearchversion (
  DatabaseType integer, -- DataType
  Version varchar(20),
  SynTime varchar(20),
  SynType varchar(20)
);
