-- U4PPS.db: template of an organisation profile, made from this file at first start; a new profile
-- is a copy of it in the user's profile folder (PathsManagement.GetOrgDbPathFolder).
CREATE TABLE tabOrganization_New (
  ID varchar(36), -- the profile's file name
  OrgID varchar(10), -- 001 ... 999
  OrgName varchar(100),
  OrgNote varchar(200),
  OrgCreateDate varchar(20), -- yyyy-MM-dd HH:mm:ss
  OrgDBVersion integer,
  OrgStep varchar(10),
  FinishDate varchar(20) -- yyyy-MM-dd HH:mm:ss
);
-- the new profile's name is this name and its number (InitPPSDB)
INSERT INTO tabOrganization_New VALUES ('', '', 'Org', '', '2018-01-01 00:00:00', 1, '0', NULL);
-- the schema version of the profile: that of the newest UpdateVersion
CREATE TABLE tabDBVersion (
  MainVersion varchar(10),
  SubVersion varchar(10),
  Comment varchar(200)
);
INSERT INTO tabDBVersion VALUES ('2', '2', '');
CREATE TABLE tabOrganization (
  OrgMembership integer
);
CREATE TABLE tabPublicInfo (
  CreatedBy integer, -- 1: made by this program
  PreProgramDate integer -- yyyymmdd
);
CREATE TABLE tabMember (
  MemberID varchar(36),
  MemberName varchar(50),
  MemberType integer, -- type_Identity
  MemberArmyType integer -- type_Army
);
CREATE TABLE tabMember_New (
  MemberID varchar(36),
  MemberName varchar(50),
  MemberType integer, -- type_Identity
  RadioNo integer, -- 99999: this pager; 90000 to 91023: dispatch consoles
  RadioType integer,
  Dispatcher integer,
  UserDeviceID varchar(36),
  AlertMode integer,
  BackgroundColor integer
);
INSERT INTO tabMember_New VALUES ('00000000-0000-0000-0000-000000000001', 'MyPager', 0, 99999, 0, 0, '', 0, 0);
CREATE TABLE tabMemberAddress (
  MemberID varchar(36),
  Protocoltype integer, -- ProtocolType
  Address varchar(20),
  AlertToneID varchar(10),
  AlertRing varchar(50)
);
CREATE TABLE tabMemberOTAPwd (
  MemberID varchar(36),
  Password varchar(36)
);
CREATE TABLE tabCustomizedFunctionMember (
  MemberID varchar(36)
);
CREATE TABLE tabGroup (
  GroupID varchar(36),
  GroupName varchar(50),
  GroupNo varchar(18),
  Note varchar(240),
  GroupType integer -- 0: ordinary groups and the all-group
);
-- the all-group (BizConstants.AllGroup_GroupID) and the group of a single radio
INSERT INTO tabGroup VALUES ('0000000000000000', 'All', '65535', '', 0);
INSERT INTO tabGroup VALUES ('0000000000000001', 'Group1', '1', '', 0);
-- the recording, relay and alert mode of a group
CREATE TABLE tabGroup_New (
  GroupID varchar(64),
  GroupName varchar(14),
  GroupNo varchar(18),
  Note varchar(240),
  RecordFlag integer, -- 1: recorded
  Type integer,
  Relay integer, -- seconds; 0 off, 65535 always
  Priority integer,
  DutyStatus integer,
  AlertMode integer, -- 1 tone, 2 vibrate, 3 silent, 4 tone and vibrate
  BackgroundColor integer
);
CREATE TABLE tabGroupMembers (
  ID varchar(36),
  GroupID varchar(36),
  MemberID varchar(36)
);
CREATE TABLE tabGroupAddress (
  GroupID varchar(36),
  Protocoltype integer, -- ProtocolType
  Address varchar(20),
  AlertToneID varchar(10),
  AlertRing varchar(50)
);
CREATE TABLE tabChannelGroup (
  ChannelID varchar(36),
  GroupID varchar(36)
);
CREATE TABLE tabSingleChannel (
  ZoneID varchar(36),
  KnobIndex integer,
  ChannelID varchar(36),
  DefaultPTTGroupID varchar(36)
);
CREATE TABLE tabGPSInform (
  ID varchar(64) NOT NULL,
  Name varchar(14) NOT NULL,
  ConsoleOnOff integer NOT NULL DEFAULT 0,
  ConsoleCHID varchar(64),
  TempConsoleOnOff integer NOT NULL DEFAULT 0,
  TempConsoleCHID varchar(64),
  TempConsoleLeaderMemberID varchar(64),
  TempConsoleTxInv integer NOT NULL DEFAULT 0,
  GroupConsoleOnOff integer NOT NULL DEFAULT 0,
  GroupConsoleCHID varchar(64),
  GroupConsoleGroupID varchar(64),
  GroupConsoleTxInv integer NOT NULL DEFAULT 0
);
CREATE TABLE tabEmergencySetting (
  ID varchar(36),
  EmgType integer,
  ContactType integer, -- 0: group, 1: member
  ContactID varchar(36),
  ChannelID varchar(36),
  ACKTimeLimit integer,
  ImpoliteRetryTimes integer,
  PoliteRetryTimes integer,
  GPSInformInterval integer,
  HotMicLength integer
);
CREATE TABLE tabDeviceType (
  DevTypeID varchar(36),
  DevBrand integer, -- type_Brand
  DevModel integer, -- base data tabRadioModel; 0: others
  Note varchar(200)
);
CREATE TABLE tabDeviceMember (
  RadioNo varchar(10),
  DeviceAssignID varchar(36),
  DevTypeID varchar(36),
  MemberID varchar(36),
  Msn varchar(50)
);
CREATE TABLE tabConsoleSetting (
  ID varchar(36),
  ConsoleNo varchar(10)
);
CREATE TABLE tabACKSetting (
  ID integer,
  Text varchar(100)
);
CREATE TABLE tabProtocolSetting (
  ID varchar(36),
  ProtocolNo integer,
  ProtocolName varchar(50),
  ProtocolType integer -- ProtocolType
);
CREATE TABLE tabConvFreqList (
  FreqID varchar(36),
  Name varchar(50),
  RxFreq integer, -- Hz
  TxFreq integer, -- Hz
  RxBandWidth integer,
  TxBandWidth integer,
  TransmitMode integer
);
CREATE TABLE tabKnobChAnnouncement (
  ID integer, -- knob position from 0
  VoicePromptAlias varchar(50)
);
CREATE TABLE tabCustomAlertTone (
  ID integer, -- 33 to 96
  ToneAlias varchar(50),
  SourceFileName varchar(260),
  ToneFileName varchar(260)
);
CREATE TABLE tabSingleCHRxSaInfo (
  CHGuid varchar(36),
  SigType integer,
  SaType integer,
  ctFreq integer,
  ctSte integer,
  cdCodeWord integer,
  cdSte integer,
  cdModSense integer
);
CREATE TABLE tabBleParamSetting (
  BlePair integer,
  UserSettingAdvertiseStatus integer,
  BleFwVer varchar(20),
  BleName varchar(50),
  BleAdvertiseTime integer
);
-- copied from the MFG database (CopyMfgDB)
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
-- copied from the BSS database (CopyBssDB), as in U4BSS.sql
CREATE TABLE tabCustomer (
  CustomerNationCode varchar(10),
  CustomerType varchar(10),
  CustomerCode varchar(20),
  CustomerName varchar(100),
  CustomerNote varchar(200),
  Language varchar(10),
  Version integer
);
CREATE TABLE tabProductProtocol (
  CommraldafenMode varchar(1),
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
CREATE TABLE tabVoiceCallVocoderSetting (
  DMRVocoder integer,
  MotoloraCRC integer
);
CREATE TABLE tabProductAppearance (
  ProductColor varchar(20),
  ProductPackage integer
);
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
  SettingType integer,
  Value integer
);
-- the functions of leaders and of members
CREATE TABLE tabLeaderFunctionList (
  FunctionID integer,
  Enable integer
);
CREATE TABLE tabMemberFunctionList (
  FunctionID integer,
  Enable integer
);
-- radio settings: messages (ConnedMessageBiz, ManualAckSettingBiz)
CREATE TABLE tabConnedMessage (
  ID varchar(64) NOT NULL,
  Content varchar(128) NOT NULL
);
CREATE TABLE tabACKKeepTime (
  KeepTime integer -- seconds
);
INSERT INTO tabACKKeepTime VALUES (0);
CREATE TABLE tabTextMessage (
  ID varchar(36),
  MaxLen integer,
  IsAutoShow integer
);
CREATE TABLE tabVoiceMemoSetting (
  ID integer,
  MaxNumber integer,
  RecordTime integer,
  AlertToneTime integer,
  PlayOption integer
);
INSERT INTO tabVoiceMemoSetting VALUES (1, 198, 60, 15, 0);
-- radio settings: the parameters of each protocol setting (ProtocolBiz, ChannelProtocolBiz)
CREATE TABLE tabCTCSS (
  ID varchar(36) -- the protocol setting's; 000000000000: the defaults
);
INSERT INTO tabCTCSS (ID) VALUES ('000000000000');
CREATE TABLE tabCDCSS (
  ID varchar(36) -- the protocol setting's; 000000000000: the defaults
);
INSERT INTO tabCDCSS (ID) VALUES ('000000000000');
CREATE TABLE tabTwoToneSignaling (
  ID varchar(36), -- the protocol setting's; 000000000000: the defaults
  Pretime integer,
  Tone1TxDuration integer,
  Gap1TxDuration integer,
  Tone2TxDuration integer,
  Gap2TxDuration integer,
  LongToneDuration integer,
  LongToneTxGap integer,
  LongToneRxTmout integer,
  SignallingActivityTimeout integer,
  RxTimeout integer,
  FreqSetID integer
);
INSERT INTO tabTwoToneSignaling VALUES ('000000000000', 600, 1000, 0, 3000, 0, 8000, 0, 6000, 200, 1500, 1);
CREATE TABLE tabFiveToneSignaling (
  ID varchar(36), -- the protocol setting's; 000000000000: the defaults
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
INSERT INTO tabFiveToneSignaling (ID) VALUES ('000000000000');
CREATE TABLE tabFiveToneFreqSets (
  ID varchar(36), -- the protocol setting's; 000000000000: the defaults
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
INSERT INTO tabFiveToneFreqSets (ID) VALUES ('000000000000');
CREATE TABLE tabFiveToneRepeaterSetting (
  ID varchar(36), -- the protocol setting's; 000000000000: the defaults
  RepeaterAccessTxType integer,
  FirstRepeaterIdTxDuration integer,
  Tonelink1TxDuration integer,
  ToneDigit1 integer,
  ToneDigit2 integer,
  ToneDigit3 integer,
  ToneDigit4 integer,
  ToneDigit5 integer
);
INSERT INTO tabFiveToneRepeaterSetting (ID) VALUES ('000000000000');
CREATE TABLE tabMDCUDCSignaling (
  ID varchar(36), -- the protocol setting's; 000000000000: the defaults
  SignallingActivityTimeout integer
);
INSERT INTO tabMDCUDCSignaling (ID) VALUES ('000000000000');
CREATE TABLE tabMDCRepeaterSetting (
  ID varchar(36) -- the protocol setting's; 000000000000: the defaults
);
INSERT INTO tabMDCRepeaterSetting (ID) VALUES ('000000000000');
CREATE TABLE tabDMRSignaling (
  ID varchar(36), -- the protocol setting's; 000000000000: the defaults
  DMRCompatibility integer,
  TXPreFrames integer,
  NoSigActTimeout integer,
  ACKWaitTimeout integer,
  RCRxEnable integer
);
INSERT INTO tabDMRSignaling (ID) VALUES ('000000000000');
CREATE TABLE tabDMRRepeaterSetting (
  ID varchar(36), -- the protocol setting's; 000000000000: the defaults
  TimeSlot integer,
  TimingAlign integer
);
INSERT INTO tabDMRRepeaterSetting (ID) VALUES ('000000000000');
CREATE TABLE tabP25Signaling (
  ID varchar(36), -- the protocol setting's; 000000000000: the defaults
  TXPreTime integer,
  NoSigActTimeout integer,
  ACKWaitTimeout integer
);
INSERT INTO tabP25Signaling (ID) VALUES ('000000000000');
CREATE TABLE tabP25TSignaling (
  ID varchar(36), -- the protocol setting's; 000000000000: the defaults
  AckWaitTimeout integer,
  RfssRspWaitTimeout integer,
  MFID integer,
  AlgId integer
);
INSERT INTO tabP25TSignaling (ID) VALUES ('000000000000');
-- radio settings: channels, transmit modes, frequencies (ChannelBiz, FreqBiz)
CREATE TABLE tabChannel (
  ID varchar(36),
  Name varchar(50),
  TransmitModeID varchar(36),
  RxBandWide integer,
  TxBandWide integer,
  TxPowerLever integer,
  AudioSquelch integer,
  EnableModifyPower integer,
  OpenSpeakerLogic integer,
  TxPowerMain integer,
  TxPowerTrans integer
);
CREATE TABLE tabChannelAdvInfo (
  ChannelID varchar(36),
  FirstProtocol integer, -- ProtocolType; -1: none
  FirstSaType integer, -- SAType
  SecondProtocol integer,
  SecondSaType integer
);
CREATE TABLE tabTransmitMode (
  ID varchar(36),
  Name varchar(50),
  TransmitModeType integer -- TransmitModeType
);
CREATE TABLE tabRepeaterMode (
  TransmitModeID varchar(36),
  RepeaterType integer, -- bit 0 analog, bit 1 digital, bit 2 P25
  AnalogEnableFlag integer,
  DMREnableFlag integer,
  P25EnableFlag integer,
  RepeaterName varchar(50),
  RepeaterBandType integer,
  RxFreq integer,
  TxFreq integer,
  RxBandWide integer,
  TxBandWide integer,
  RepeaterDevice integer,
  HangTime integer,
  ActivationType integer,
  MinRSSI integer,
  AutoDetectEnable integer,
  DetectTime integer,
  RoamingType integer,
  TXRXReverseEnable integer
);
CREATE TABLE tabTrunkingMode (
  TransmitModeID varchar(36),
  TrunkingModeType integer -- TrunkingType
);
CREATE TABLE tabP25TrunkingMode (
  TransmitModeID varchar(36),
  WacnID integer,
  SystemID integer,
  CheckSkipFlag integer,
  FullSpectrumScanFlag integer,
  FullSpectrumScanTimer integer,
  FullSpectrumScanRanges integer,
  StartFreqOfRange1 integer,
  StartFreqOfRange2 integer,
  StartFreqOfRange3 integer,
  EndFreqOfRange1 integer,
  EndFreqOfRange2 integer,
  EndFreqOfRange3 integer,
  StepSizeOfRange1 integer,
  StepSizeOfRange2 integer,
  StepSizeOfRange3 integer
);
CREATE TABLE tabP25TrunkingSystem (
  ID varchar(36),
  Name varchar(50),
  StartFreqOfRange1 integer,
  EndFreqOfRange1 integer,
  StartFreqOfRange2 integer,
  EndFreqOfRange2 integer,
  StartFreqOfRange3 integer,
  EndFreqOfRange3 integer
);
CREATE TABLE tabP25TrunkingControlCH (
  P25TrunkingID varchar(36),
  ID integer,
  RxFreq integer,
  TxFreq integer
);
CREATE TABLE tabP25TrunkingSite (
  P25TrunkingID varchar(36),
  ID integer,
  Name varchar(50)
);
-- radio settings: zones and their knob positions (ZoneBiz, ZoneKnobFuncBiz, TDMARepeaterBiz)
CREATE TABLE tabZone_New (
  ID varchar(36),
  ZoneNo integer,
  Name varchar(50),
  Note varchar(200)
);
-- 16 a zone: knob positions 0 to 15
CREATE TABLE tabReceivingMode_New (
  ZoneID varchar(36),
  KnobIndex integer,
  SupportedMode integer, -- ReceivingModeType
  CurrentMode integer,
  ChannelName varchar(50)
);
CREATE TABLE tabMultiChannelScan (
  ZoneID varchar(36),
  KnobIndex integer,
  PriorityScanType integer,
  FirstPriorityCH varchar(36),
  DwellTime integer,
  StayTime integer,
  SamplingFlag integer,
  MatchCTCD integer,
  DelayNTime integer,
  EnableCarrierOffTime integer,
  CarrierOffDelayTime integer,
  PushToListen integer,
  Privacy integer,
  ResetMode integer,
  RecordFlag integer,
  AlertMode integer
);
CREATE TABLE tabAllBandScan (
  ZoneID varchar(36),
  KnobIndex integer
);
CREATE TABLE tabP25TKnobGroup (
  ZoneID varchar(36),
  KnobIndex integer,
  P25TrunkingID varchar(36), -- T
  GroupID varchar(36) -- G
);
CREATE TABLE tabP25TWSZone (
  ZoneID varchar(36)
);
CREATE TABLE tabZoneKnobFunc (
  ZoneID varchar(36),
  KnobIndex integer,
  GPSInformID varchar(64)
);
CREATE TABLE tabSingleConvCHKnob (
  ZoneID varchar(36),
  KnobIndex integer,
  ChannelID varchar(36),
  ConvFreqID varchar(36),
  ProtocolSettingID varchar(36),
  RxSaType integer,
  RxCTFreq integer,
  RxCDCodeWord integer,
  RxCDModSense integer,
  TxSaType integer,
  TxCTFreq integer,
  TxCDCodeWord integer,
  TxCDModSense integer,
  RxNAC integer,
  TxNAC integer,
  RxColorCode integer,
  TxColorCode integer,
  TxPowerLevel integer,
  AudioSquelch integer,
  OpenSpeakerLogic integer,
  DefaultGroupID varchar(36),
  Emphasis integer,
  Compander integer,
  HangTime integer,
  DispatchCHFlag integer,
  Encryption integer,
  RFPerformance integer,
  PushToListen integer,
  Privacy integer,
  SquelchOption integer,
  VoiceBuffering integer,
  ResetMode integer,
  DelayNTime integer,
  EnableCarrierOffTime integer,
  CarrierOffDelayTime integer,
  AlertMode integer,
  RecordFlag integer,
  DutyStatus integer,
  RequestCTCD integer,
  SignalingSquelch integer,
  TransmitMode integer
);
CREATE TABLE tabAdvancedConvCHKnob (
  ZoneID varchar(36),
  KnobIndex integer,
  ChannelID varchar(36),
  ConvFreqID varchar(36),
  ProtocolSettingID varchar(36),
  DefaultGroupID varchar(36),
  TxPowerLevel integer,
  AudioSquelch integer,
  OpenSpeakerLogic integer,
  Emphasis integer,
  Compander integer,
  HangTime integer,
  Encryption integer,
  RFPerformance integer,
  RxNAC integer,
  TxNAC integer,
  RxColorCode integer,
  TxColorCode integer,
  VoiceBuffering integer,
  AlertMode integer
);
CREATE TABLE tabP25TrunkingSystemKnob (
  ZoneID varchar(36),
  KnobIndex integer,
  ChannelID varchar(36),
  P25TrunkingID varchar(36),
  ProtocolSettingID varchar(36),
  TxPowerLevel integer,
  AudioSquelch integer,
  OpenSpeakerLogic integer,
  ATGID varchar(36),
  HangTime integer,
  RFPerformance integer,
  PushToListen integer,
  Privacy integer,
  PriorityGroup varchar(36),
  VoiceBuffering integer,
  AlertMode integer,
  RecordFlag integer,
  DutyStatus integer,
  DispatchCHFlag integer
);
CREATE TABLE tabTDMARepeater (
  AlertThreshold integer,
  MissingTimes integer,
  AckWaitTimeOut integer,
  RRNotifyTimes integer,
  RRZoneNo varchar(10)
);
-- radio settings: voice calls and image messages (VoiceCallBiz); tabEmergencySetting above
CREATE TABLE tabVoiceCallSetting (
  SettingID INTEGER NOT NULL Default 1,
  CallTimeLimit INTEGER NOT NULL Default 30,
  PenaltyTime INTEGER NOT NULL Default 30,
  HangTime INTEGER NOT NULL Default 5,
  DetectCHFree INTEGER NOT NULL Default 30,
  SideTone INTEGER NOT NULL Default 0,
  AutoMute INTEGER NOT NULL Default 1,
  Emphasis INTEGER NOT NULL Default 0,
  Compander INTEGER NOT NULL Default 0,
  WisperOnOff INTEGER NOT NULL Default 0,
  EchoCannelOnOff INTEGER NOT NULL Default 0,
  NPPOnOff INTEGER NOT NULL Default 0,
  CallTimeLimitOption integer,
  UserDefineCallTimeLimit integer,
  CallTimeLimitChangeTime integer,
  LeaderImpolite integer,
  CallBackTime integer
);
CREATE TABLE tabImageMessage (
  ID varchar(36),
  MaxVoiceNoteLen integer,
  MaxTextNoteLen integer,
  SplitTime integer,
  SplitRestTime integer,
  EnableAutoResendReq integer,
  CheckResendReqIntv integer,
  ResendDataCount integer,
  HdphotoPercentForShow integer,
  AutoResendReqCount integer,
  ResendReqIntv integer,
  AvailableTime integer,
  ShowPercent integer
);
-- the values of VoiceCallBiz.GetDefaultImageMessage
INSERT INTO tabImageMessage VALUES ('1', 10, 120, 10, 5, 1, 120, 3, 90, 3, 80, 86400, 0);
-- radio settings: device settings, GSM/GPRS, function selection (DevParamSettingBiz, GsmGprsBiz, FunSelectBiz)
CREATE TABLE tabDeviceOnOff (
  DeviceID INTEGER NOT NULL,
  OnOff INTEGER NOT NULL DEFAULT 0
);
INSERT INTO tabDeviceOnOff VALUES ('1', '0');
INSERT INTO tabDeviceOnOff VALUES ('2', '0');
INSERT INTO tabDeviceOnOff VALUES ('3', '0');
CREATE TABLE tabGPSEngineSetting (
  SaveGPSInterval INTEGER NOT NULL,
  SaveGPSDistance INTEGER NOT NULL DEFAULT 0,
  LostMonitor INTEGER NOT NULL DEFAULT 0,
  MonitorInterval INTEGER NOT NULL DEFAULT 1
);
INSERT INTO tabGPSEngineSetting VALUES ('60', '0', '0', '1');
CREATE TABLE tabManDownSetting (
  ID varchar(36),
  TiltOnOff integer,
  TiltLevel integer,
  TiltDuration integer,
  TilePreAlertTime integer,
  StillOnOff integer,
  StillDuration integer,
  StillPreAlertTime integer,
  FreeFallOnOff integer,
  FreeFallDuration integer,
  FreeFallPreAlertTime integer
);
CREATE TABLE tabBackLightModeSettings (
  ID integer,
  Mode integer,
  BrightLevel integer,
  Brightness integer
);
CREATE TABLE tabBackLightSettings (
  Id integer,
  DefaultTime integer,
  ModeInGPSDisplay integer,
  ModeInScan integer,
  ModeInEditTextMsg integer,
  TimeInEditTextMsg integer,
  TimeInGPSDisplay integer,
  TimeInScan integer
);
CREATE TABLE tabCapturePhotoSettings (
  CameraId integer,
  OpticalZoom integer,
  ShuttleMode integer,
  ExposeTriger integer,
  ISO integer,
  Aperture integer,
  ResolutionX integer,
  ResolutionY integer,
  DigitalZoom integer,
  WhiteBalance integer,
  Saturation integer,
  Contract integer,
  Denoise integer,
  Sharpness integer,
  ColorExpress integer,
  BitFormat integer,
  FrameRate integer,
  Brightness integer
);
CREATE TABLE tabMakePhoto (
  PhotoFormat integer,
  ResolutionX integer,
  ResolutionY integer,
  PreResolutionX integer,
  PreResolutionY integer,
  ColorBit integer,
  ZipParameter integer,
  PreZipParameter integer
);
CREATE TABLE tabAudioToneSetting (
  ToneType integer,
  ToneVolume integer
);
CREATE TABLE tabFuncClassToneVolume (
  FuncClass integer,
  Type integer,
  Volume integer
);
CREATE TABLE tabFixAlertToneSetting (
  ID integer
);
CREATE TABLE tabDSPEngineerParam (
  ID integer,
  Value integer
);
CREATE TABLE tabDSPEngineerSetting (
  Enable integer
);
CREATE TABLE tabLEDSetting (
  LedOnOff integer
);
CREATE TABLE tabFuncLEDSettings (
  funId integer,
  period integer,
  percent integer,
  cycle integer,
  interval integer,
  count integer
);
CREATE TABLE tabDebugEntry (
  ID integer,
  Enable integer
);
CREATE TABLE tabScreenTimeout (
  DefaultTime integer
);
CREATE TABLE tabGsmFunctionSetting (
  ID integer
);
CREATE TABLE tabGsmStatusAckSetting (
  ID integer
);
CREATE TABLE tabGprsFunctionSetting (
  ID integer
);
CREATE TABLE tabGprsReceiveSetting (
  ID integer
);
CREATE TABLE tabExternalHWSetting (
  ID integer
);
CREATE TABLE tabExternalSWSetting (
  ID integer
);
CREATE TABLE tabExternalSystem (
  ID integer
);
CREATE TABLE tabCustomizedFunctionList (
  MemberID varchar(36),
  FunctionID integer,
  Enable integer
);
-- radio settings: console addresses and artillery parameters (ConsoleBiz, ArtilleryBiz)
CREATE TABLE tabConsoleAddress (
  Protocoltype integer, -- ProtocolType,
  Address varchar(50)
);
CREATE TABLE tabArtilleryParam (
  ID varchar(36)
);
-- radio settings: GPS informs, location display, screens, formats and OTA (GpsInformBiz)
CREATE TABLE tabGPSInformSetting (
  IntervalForInform integer,
  listAllFlag integer
);
CREATE TABLE tabGPSInformTarget (
  ChannelID varchar(36),
  ContactType integer,
  ContactID varchar(36),
  OnOff integer
);
CREATE TABLE tabGPSLocationDisplaySetting (
  ID integer
);
CREATE TABLE tabGPSLocationDisplayWhiteList (
  ID varchar(36)
);
CREATE TABLE tabHomeScreen (
  ID integer
);
CREATE TABLE tabDetailScreenItem (
  Style integer,
  RecvMode integer,
  Item integer,
  ItemIndex integer,
  ContentColor integer,
  FontSize integer,
  BackgroundColor integer,
  LineHeight integer,
  Alignment integer
);
CREATE TABLE tabDisplayFormatSetting (
  FreqVisible integer,
  MenuUIType integer,
  GPSShowType integer,
  AlertToneOnOff integer,
  AlertToneInterval integer
);
CREATE TABLE tabUINumberFormat (
  CallIdShowType integer,
  SysIdShowType integer
);
INSERT INTO tabUINumberFormat VALUES (0, 0);
CREATE TABLE tabDateTimeSetting (
  date_format INT NOT NULL, -- MMDDYYYY = 0, DDMMYYYY = 1, YYYYMMDD = 2
  hour_format INT NOT NULL  -- 12 Hours = 0, 24 Hours = 1
);
INSERT INTO tabDateTimeSetting VALUES (1, 1);
CREATE TABLE tabRecvBackgroundColor (
  ID integer
);
CREATE TABLE tabOutRangeSetting (
  outRangeCheckTimer integer,
  inRangeCheckTime integer,
  AlertRepeatedly integer,
  AlertDuration integer,
  AlertInterval integer,
  InOutRangeAlert integer
);
INSERT INTO tabOutRangeSetting VALUES (45, 5, 0, 0, 0, 0);
CREATE TABLE tabRingModeSettingPPS (
  id INTEGER PRIMARY KEY UNIQUE,
  isOn INTEGER NOT NULL DEFAULT '0',
  mode INTEGER NOT NULL DEFAULT '0',
  time INTEGER NOT NULL DEFAULT '2',
  IntervalTime INTEGER NOT NULL DEFAULT '1',
  IsVibInterval INTEGER NOT NULL DEFAULT '0',
  VibIntervalOnTime INTEGER NOT NULL DEFAULT '1',
  VibIntervalOffTime INTEGER NOT NULL DEFAULT '1',
  isVoiceStartStopRing INTEGER NOT NULL DEFAULT '0',
  TwoToneAlertType SMALLINT NOT NULL DEFAULT '0', -- 0 - By Tone, 1 - By Length
  TwoToneAlertDuration INTEGER NOT NULL DEFAULT '3000', -- 1000 ~ 4000 msec
  FiveToneMdcAlertDuration INTEGER NOT NULL DEFAULT '1000', -- 500, 1000, 1500, 2000 msec
  DigitalAlertDuration INTEGER NOT NULL DEFAULT '2000' -- 1000 ~ 4000 msec
);
CREATE TABLE tabReminderAlertSetting (
  ReminderAlertOption integer,
  ReminderAlertInterval integer,
  ReminderAlertTimeout integer,
  ReminderAlertDuration integer
);
CREATE TABLE tabDutyStatusSetting (
  DefaultDutyStatus integer,
  DutyCycle integer,
  StartTimeHr integer,
  StartTimeMin integer,
  EndTimeHr integer,
  EndTimeMin integer,
  OffDutyRecordFlag integer
);
CREATE TABLE tabFunctionAlertTone (
  ID integer
);
CREATE TABLE tabVoiceStorageSetting (
  ID integer
);
CREATE TABLE tabKeypadLockSetting (
  AutoKeypadLock integer
);
CREATE TABLE tabSpecialKeyActionTime (
  KeyCode integer,
  KeyName varchar(50),
  ActionTime integer
);
CREATE TABLE tabOTAPwd (
  Password varchar(36)
);
CREATE TABLE tabOTAChannel (
  OTACH varchar(36)
);
INSERT INTO tabOTAChannel VALUES ('');
CREATE TABLE tabRemoteMonitor (
  SettingID integer,
  MonitorTime integer,
  AutoRecord integer,
  IsSilence integer
);
