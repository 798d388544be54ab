-- U4MFG.db: MFG template of the program (a model's own U4MFG.db lies in its folder), made from
-- this file at first start; a new profile takes its product code and model (CopyMfgDB).
CREATE TABLE tabMfgProductCode (
  ProductSystemCategoryCode varchar(10),
  ProductCategoryCode varchar(10),
  ProductSeriesCode varchar(10),
  ProductHardwareCode varchar(10), -- C camera, G GPS, B Bluetooth
  RFSecondBandTypeID integer,
  RFFirstBandTypeID integer,
  RFBandSingleDual varchar(1), -- S / D
  ProductSeriesNo integer,
  RFMaxTxPower varchar(10),
  Model varchar(50)
);
CREATE TABLE tabModel (
  Model varchar(50)
);
