-- U4BSS.db: BSS template of the program (a model's own U4BSS.db lies in its folder), made from
-- this file at first start.
CREATE TABLE tabCustomerSupport (
  ID integer NOT NULL, -- order on the status bar
  Name varchar(20),
  SupportInfo varchar(100),
  PRIMARY KEY(ID)
);
INSERT INTO tabCustomerSupport VALUES (1, 'Tel', '+1 555 0100');
INSERT INTO tabCustomerSupport VALUES (2, 'Fax', '+1 555 0101');
INSERT INTO tabCustomerSupport VALUES (3, 'Email', 'support@example.com');
CREATE TABLE tabCustomer (
  CustomerNationCode varchar(10),
  CustomerType varchar(10), -- A: army
  CustomerCode varchar(20),
  CustomerName varchar(100),
  CustomerNote varchar(200),
  Language varchar(10),
  Version integer
);
INSERT INTO tabCustomer VALUES ('', '', '', '', NULL, 'en', 1);
CREATE TABLE tabProductProtocol (
  CommraldafenMode varchar(1), -- C conventional / T trunking / B both
  EnableCSQ integer,
  EnableCtcssCdcss integer,
  EnableDTMF integer,
  EnableTwoTone integer,
  EnableFiveTone integer,
  EnableMDC1200 integer,
  EnableDVOA integer,
  EnableP25C integer,
  EnableDMRC integer,
  EnableARDS integer,
  EnableP25T integer,
  EnableDMRT integer,
  EnableMPT1327 integer,
  EnablePOCSAG integer,
  EnableFLEX integer
);
-- conventional, carrier squelch only
INSERT INTO tabProductProtocol VALUES ('C', 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
CREATE TABLE tabVoiceCallVocoderSetting (
  DMRVocoder integer,
  MotoloraCRC integer
);
INSERT INTO tabVoiceCallVocoderSetting VALUES (0, 0);
CREATE TABLE tabProductAppearance (
  ProductColor varchar(20),
  ProductPackage integer
);
INSERT INTO tabProductAppearance VALUES ('', 0);
CREATE TABLE tabFunctionList (
  FunctionID integer NOT NULL,
  Enable integer,
  PRIMARY KEY(FunctionID)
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
CREATE TABLE tabPowerLevel (
  ModelID integer,
  SettingID integer,
  UIName varchar(50),
  SettingType integer, -- 10 / 20
  Value integer -- watts times 100
);
CREATE TABLE tabUINameMenu (
  ModelID integer,
  UIID integer,
  UIName varchar(50)
);
