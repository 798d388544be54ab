-- Data.db: base data and PPS settings of the program, made from this file at first start.
CREATE TABLE sysPpsSystemSetting (
  SysLoginUserID integer NOT NULL,
  SysLoginUserType integer NOT NULL, -- UserType
  SysLoginUserName varchar(50) NOT NULL,
  SysLoginPassword varchar(50), -- MD5 in lower-case hex
  SysLastLoginDate varchar(20), -- yyyy-MM-dd HH:mm:ss
  PRIMARY KEY(SysLoginUserID)
);
-- user admin with password admin for each user type that Login offers
INSERT INTO sysPpsSystemSetting VALUES (1, 0, 'admin', '21232f297a57a5a743894a0e4a801fc3', NULL);
INSERT INTO sysPpsSystemSetting VALUES (2, 1, 'admin', '21232f297a57a5a743894a0e4a801fc3', NULL);
INSERT INTO sysPpsSystemSetting VALUES (3, 2, 'admin', '21232f297a57a5a743894a0e4a801fc3', NULL);
INSERT INTO sysPpsSystemSetting VALUES (4, 3, 'admin', '21232f297a57a5a743894a0e4a801fc3', NULL);
INSERT INTO sysPpsSystemSetting VALUES (5, 4, 'admin', '21232f297a57a5a743894a0e4a801fc3', NULL);
CREATE TABLE sysDbPathSetting (
  SysLoginUserID integer NOT NULL,
  SysDbPath varchar(260),
  PRIMARY KEY(SysLoginUserID)
);
-- base data of the profiles (BaseDataRepository)
CREATE TABLE tabRadioModel (
  ID integer NOT NULL, -- tabDeviceType.DevModel of a profile
  ModelName varchar(50),
  PRIMARY KEY(ID)
);
INSERT INTO tabRadioModel VALUES (1, 'G4');
CREATE TABLE tabU4Function (
  ID integer NOT NULL, -- U4Function
  PRIMARY KEY(ID)
);
CREATE TABLE tabBusinessOption (
  ChannelLimit integer,
  ZoneLimit integer,
  ConvFreqLimit integer,
  TrunkingSystemLimit integer,
  TrunkingCtrlCHLimit integer,
  TrunkingSiteLimit integer,
  ProtocolLimit integer,
  GroupLimit integer
);
INSERT INTO tabBusinessOption VALUES (1024, 64, 1024, 16, 16, 16, 64, 256);
