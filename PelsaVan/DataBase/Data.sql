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
  FunctionName varchar(100),
  FucntionOnOff integer, -- 1: a standard function, always on
  TypeID integer, -- tabU4FunctionType
  PRIMARY KEY(ID)
);
CREATE TABLE tabU4FunctionType (
  TypeID integer NOT NULL,
  TypeName varchar(100),
  PRIMARY KEY(TypeID)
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
-- models that may be chosen (ModelBiz adds one), RF bands
CREATE TABLE tabModelNumberInfo (
  ID integer NOT NULL,
  ModelNumber varchar(50),
  DBFolderName varchar(50), -- its folder beside this database, with its U4MFG.db and U4BSS.db
  Enbale integer, -- 1: may be chosen
  PRIMARY KEY(ID)
);
CREATE TABLE tabRFBandType (
  ID integer NOT NULL, -- RFFirstBandTypeID / RFSecondBandTypeID of the product code
  Name varchar(20),
  PRIMARY KEY(ID)
);
INSERT INTO tabRFBandType VALUES (1, 'VHF');
INSERT INTO tabRFBandType VALUES (2, 'UHF');
-- functions that need another (son needs father), that go together, and of which only one may be chosen
CREATE TABLE tabRelyFunction (
  SonFunctionID integer,
  FatherFunctionID integer
);
CREATE TABLE tabPartnerFunction (
  FunctionIDA integer,
  FunctionIDB integer
);
CREATE TABLE tabAOrBFunction (
  FunctionIDA integer,
  FunctionIDB integer
);
-- tone tables of the signaling library, by table ID (ProtocolBiz ...FromBaseConfig)
CREATE TABLE tabTwoToneFreqSets (
  ID varchar(36)
);
CREATE TABLE tabFiveToneSignaling (
  ID varchar(36),
  FreqSetID integer,
  SrcIdTxFlag integer,
  Link2TxType integer,
  AckTxType integer,
  NormalDigitTxDur integer,
  FirstSrcIdTxDur integer,
  FirstDestIdTxDur integer,
  LinkrTxDur integer,
  Link2TxDur integer,
  LinkaTxDur integer,
  LeadOutTxDur integer,
  NoSigActTimeout integer,
  ACKWaitTimeout integer,
  ACKWaitFlag integer,
  RxTimeout integer,
  RxToneGap integer
);
CREATE TABLE tabFiveToneFreqSets (
  ID varchar(36),
  Freq0 integer,
  Freq1 integer,
  Freq2 integer,
  Freq3 integer,
  Freq4 integer,
  Freq5 integer,
  Freq6 integer,
  Freq7 integer,
  Freq8 integer,
  Freq9 integer,
  Freq10 integer,
  Freq11 integer,
  Freq12 integer,
  Freq13 integer,
  Freq14 integer,
  Freq15 integer,
  RepeatToneIdx integer,
  GroupToneIdx integer,
  AckToneIdx integer,
  Link2ToneIdx integer
);
CREATE TABLE tabFiveToneRepeaterSetting (
  ID varchar(36),
  RepeaterAccessTxType integer,
  FirstRepeaterIdTxDuration integer,
  Tonelink1TxDuration integer,
  ToneDigit1 integer,
  ToneDigit2 integer,
  ToneDigit3 integer,
  ToneDigit4 integer,
  ToneDigit5 integer
);
