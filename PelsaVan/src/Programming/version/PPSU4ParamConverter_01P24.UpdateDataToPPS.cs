/*
 * Copies a set of device settings from the database at u3DbFile into the database at m_ppsDbFile,
 * one settings group per block. Each block runs a SELECT on the source repository, builds UPDATE
 * text from the first returned row, or from every row for per-item tables, and runs it on the
 * target repository. A few values are reshaped on the way: tone volumes are rescaled, the image
 * percentage is bucketed and alert modes are shifted by one. Per-channel settings decode a channel
 * number into a zone number and a knob index, then use the target's zone and receiving-mode lists
 * to pick which knob table to update. Blocks run in order, and the first one that throws ends the
 * method with false; updates already executed by earlier blocks are not rolled back here.
 */
#region
using System;
using System.Data;
using PelsaVan.Business;
#endregion
namespace PelsaVan.Programming.version {
    public partial class PPSU4ParamConverter_01P24 : PPSU4ParamConverterBase {
        #region

        /// <summary>
        /// Turns any value into text for a '...' SQL literal by doubling each single quote, so
        /// O'Neil becomes O''Neil and the quote cannot close the literal early. A null input gives
        /// an empty string.
        /// </summary>
        private static string ToSqlValue(object value) {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Returns true only if every block below finishes without throwing. Any exception inside a
        /// block is swallowed and turned into a false return, and the blocks after it never run.
        /// </summary>
        public override bool updateDataToPPS(string u3DbFile) {
            #region(转换参数)
            // The source is the file passed in, and the target is the file held in m_ppsDbFile;
            // every SELECT goes to the first and every UPDATE to the second.
            U4PPSDataRepository vU4PPSDataBll = new U4PPSDataRepository(u3DbFile);
            U4PPSDataRepository vPPSDataBll = new U4PPSDataRepository(m_ppsDbFile);
            var sqlText = "";
            var sqlExc = "";      
            //状态/勤务周期/自动按键锁定/换频确认音 
            sqlText =
                "SELECT DutyStatus,DutyCycle,StartTimeHr,StartTimeMin,EndTimeHr,EndTimeMin,OffDutyRecord FROM tabDutySetting;";
            DataTable vDtDrSettings = null;
            try {
                // An empty result still passes the null check, and Rows[0] then throws, which the
                // catch turns into a false return.
                vDtDrSettings = vU4PPSDataBll.ExcDataTable(sqlText);
                if (vDtDrSettings != null) {
                    // The UPDATE has no WHERE clause, so every row of the target table gets the
                    // values from the source's first row. Two column names differ between the
                    // sides: DutyStatus maps to DefaultDutyStatus and OffDutyRecord maps to
                    // OffDutyRecordFlag.
                    sqlExc =
                        string.Format(
                            "UPDATE  tabDutyStatusSetting SET DefaultDutyStatus='{0}', DutyCycle='{1}',StartTimeHr='{2}',StartTimeMin='{3}',EndTimeHr='{4}',EndTimeMin='{5}',OffDutyRecordFlag='{6}';",
                            ToSqlValue(vDtDrSettings.Rows[0]["DutyStatus"]), ToSqlValue(vDtDrSettings.Rows[0]["DutyCycle"]), ToSqlValue(vDtDrSettings.Rows[0]["StartTimeHr"]),
                            ToSqlValue(vDtDrSettings.Rows[0]["StartTimeMin"]),
                            ToSqlValue(vDtDrSettings.Rows[0]["EndTimeHr"]),
                            ToSqlValue(vDtDrSettings.Rows[0]["EndTimeMin"]),
                            ToSqlValue(vDtDrSettings.Rows[0]["OffDutyRecord"]));
                    vPPSDataBll.ExeNonQuery(sqlExc);
                }
            }
            catch (Exception ex) {
                // The exception is discarded, so callers see only false, with no hint of which
                // settings group failed.
                return false;
            }
            sqlText = "SELECT AutoKeyPadLock FROM tabKeypadLockSetting;";
            try {
                // vDtDrSettings is shared by all blocks and is reassigned before each read, so no
                // block sees an earlier block's rows.
                vDtDrSettings = vU4PPSDataBll.ExcDataTable(sqlText);
                if (vDtDrSettings != null) {
                    sqlExc =
                        string.Format("UPDATE tabKeypadLockSetting SET AutoKeypadLock='{0}';", ToSqlValue(vDtDrSettings.Rows[0]["AutoKeyPadLock"]));
                    vPPSDataBll.ExeNonQuery(sqlExc);
                }
            }
            catch (Exception ex) {
                return false;

            }
            //四种音量类型
            sqlText = "SELECT funcClass,type,Volume FROM tabFuncClassToneVolume;";
            try {
                vDtDrSettings = vU4PPSDataBll.ExcDataTable(sqlText);
                if (vDtDrSettings != null) {
                    sqlExc = "";
                    // Builds one UPDATE per source row, keyed by funcClass, and joins them into a
                    // single batch that is run once after the loop.
                    foreach (DataRow vDr in vDtDrSettings.Rows) {
                        var volume = Convert.ToDecimal(vDr["Volume"]);
                        //取整
                        int rValue = 0;
                        // Volumes above 48 become 0. Other volumes become 5 minus volume/11
                        // rounded to the nearest integer, with Convert.ToInt32 on a decimal
                        // sending halves to the even neighbour. For example, 0 gives 5, 22 gives 2
                        // and so 3, and 48 gives 4.36, which rounds to 4, so the result is 1. A
                        // volume of 16.5 gives 1.5, which rounds to 2, so the result is 3, and a
                        // negative volume such as -11 gives 6.
                        if (volume > 48) {
                            rValue = 0;
                        }
                        else {
                            rValue = 5 - Convert.ToInt32(volume / 11);
                        }
                        sqlExc +=
                            string.Format("UPDATE tabFuncClassToneVolume SET type='{1}', volume='{2}' WHERE funcClass ='{0}';",
                                ToSqlValue(vDr["funcClass"]), ToSqlValue(vDr["type"]), rValue);
                    }
                    // An empty source table leaves the batch empty, so nothing is executed.
                    if (!string.IsNullOrEmpty(sqlExc)) {
                        vPPSDataBll.ExeNonQuery(sqlExc);
                    }
                }
            }
            catch (Exception ex) {
                return false;
            }
            //显示文本消息
            sqlText = "SELECT showMsgContentOn FROM tabFunctionsOnOff;";
            try {
                vDtDrSettings = vU4PPSDataBll.ExcDataTable(sqlText);
                if (vDtDrSettings != null) {
                    // The source flag in tabFunctionsOnOff is written to a different target table
                    // and column: IsAutoShow in tabTextMessage.
                    sqlExc =
                        string.Format("UPDATE tabTextMessage SET IsAutoShow='{0}';",
                            ToSqlValue(vDtDrSettings.Rows[0]["showMsgContentOn"]));
                    vPPSDataBll.ExeNonQuery(sqlExc);
                }
            }
            catch (Exception ex) {
                return false;
            }
            sqlText = "SELECT Mode,BrightnessLevel FROM tabBackLightModeSetting;";
            try {
                vDtDrSettings = vU4PPSDataBll.ExcDataTable(sqlText);
                if (vDtDrSettings != null) {
                    // The target table name ends in Settings, unlike the source table, and
                    // BrightnessLevel is written to BrightLevel.
                    sqlExc =
                        string.Format("UPDATE tabBackLightModeSettings SET Mode='{0}',BrightLevel='{1}';",
                            ToSqlValue(vDtDrSettings.Rows[0]["Mode"]),
                            ToSqlValue(vDtDrSettings.Rows[0]["BrightnessLevel"]));
                    vPPSDataBll.ExeNonQuery(sqlExc);
                }
            }
            catch (Exception ex) {
                return false;
            }
            sqlText = "SELECT DefaultTime FROM tabBackLightSettings;";
            try {
                vDtDrSettings = vU4PPSDataBll.ExcDataTable(sqlText);
                if (vDtDrSettings != null) {
                    // DefaultTime is copied unchanged to every row of the target table.
                    sqlExc =
                        string.Format("UPDATE tabBackLightSettings SET  DefaultTime='{0}';", ToSqlValue(vDtDrSettings.Rows[0]["DefaultTime"]));
                    vPPSDataBll.ExeNonQuery(sqlExc);
                }
            }
            catch (Exception ex) {
                return false;
            }
            sqlText = "SELECT date_format,hour_format FROM tabDateTimeSetting;";
            try {
                vDtDrSettings = vU4PPSDataBll.ExcDataTable(sqlText);
                if (vDtDrSettings != null) {
                    // Both format values are copied as text, with no mapping between the two
                    // sides.
                    sqlExc =
                        string.Format("UPDATE tabDateTimeSetting SET date_format='{0}',hour_format='{1}';",
                            ToSqlValue(vDtDrSettings.Rows[0]["date_format"]), ToSqlValue(vDtDrSettings.Rows[0]["hour_format"]));
                    vPPSDataBll.ExeNonQuery(sqlExc);
                }
            }
            catch (Exception ex) {
                return false;
            }

            //图像百分比
            sqlText = "SELECT HdphotoPercentForShow FROM tabImageBoxSetting;";
            try {
                vDtDrSettings = vU4PPSDataBll.ExcDataTable(sqlText);
                if (vDtDrSettings != null) {
                    // The value is parsed as text, so an empty or non-numeric cell throws and the
                    // method returns false.
                    var i = Convert.ToInt32(vDtDrSettings.Rows[0]["HdphotoPercentForShow"].ToString());
                    // Snaps the percentage to one of three levels. 90 or more becomes 95, 80 to 89
                    // becomes 85, and anything lower becomes 70; for example, 88 becomes 85 and 50
                    // becomes 70.
                    if (i >= 90) {
                        i = 95;
                    }
                    else if (i >= 80) {
                        i = 85;
                    }
                    else {
                        i = 70;
                    }
                    // i is an integer from the buckets above, so it is inserted without
                    // ToSqlValue.
                    sqlExc =
                        string.Format("UPDATE tabImageMessage SET HdphotoPercentForShow='{0}';", i);
                    vPPSDataBll.ExeNonQuery(sqlExc);
                }
            }
            catch (Exception ex) {
                return false;
            }
            //是否自动播放语音
            sqlText = "SELECT playOption FROM tabVoiceMemoSettings;";
            try {
                vDtDrSettings = vU4PPSDataBll.ExcDataTable(sqlText);
                if (vDtDrSettings != null) {
                    // The source table is tabVoiceMemoSettings, but the target table is
                    // tabVoiceMemoSetting.
                    sqlExc =
                        string.Format("UPDATE tabVoiceMemoSetting SET playOption='{0}';", ToSqlValue(vDtDrSettings.Rows[0]["playOption"]));
                    vPPSDataBll.ExeNonQuery(sqlExc);
                }
            }
            catch (Exception ex) {
                return false;
            }
            //超出区域警示
            sqlText = "SELECT InOutRangeAlert FROM tabOutRangeSetting;";
            try {
                vDtDrSettings = vU4PPSDataBll.ExcDataTable(sqlText);
                if (vDtDrSettings != null) {
                    // The alert flag is copied unchanged to every row of the target table.
                    sqlExc =
                        string.Format("UPDATE tabOutRangeSetting SET InOutRangeAlert='{0}';",
                            ToSqlValue(vDtDrSettings.Rows[0]["InOutRangeAlert"]));
                    vPPSDataBll.ExeNonQuery(sqlExc);
                }
            }
            catch (Exception ex) {
                return false;
            }

            //是否开启语音缓冲
            var zones = vPPSDataBll.GetAllZone();  //U4ConvModeKnob.。。
            var lstZoneRecevngMode = vPPSDataBll.GetAllZoneRecevingModeLst(); //U4ChMode
            var singleConvCHKnobs = vPPSDataBll.GetAllSingleConvCHKnob(); //U4SingleConvKnob
            var advancedConvCHKnobs = vPPSDataBll.GetAllAdvanceConventionalChs(); //U4AdvancedConvKnob
            var trunkingSystemKnob = vPPSDataBll.GetAllTrunkingSystemKnob(); //U4P25TrunkSysKnob
            var multiChannelScans = vPPSDataBll.GetAllMultiChannelScan(); //U4MultichanScanKnob
            var allBandScanCHKnobs = vPPSDataBll.GetAllAllBandScanList(); //U4AllBandScanChKnob
            sqlText = "SELECT ChannelID,DelayPlayVoiceMsg FROM tabFunctionOnOffOfChan;";
            try {
                vDtDrSettings = vU4PPSDataBll.ExcDataTable(sqlText);
                if (vDtDrSettings != null) {
                    sqlExc = "";
                    foreach (DataRow vDr in vDtDrSettings.Rows) {
                        //先找到Zone
                        var chid = Convert.ToInt32(vDr["ChannelID"]);
                        var kIndex = chid % 100;
                        var zoneNo = (chid - kIndex) / 100;
                        // Zones are matched by ZoneNo, but receiving modes are matched by the
                        // zone's ID together with the knob index. A row whose zone or receiving
                        // mode is not found adds nothing to the batch.
                        var zone = zones.Find(z => z.ZoneNo == zoneNo);
                        if (zone != null) {
                            var receivingMode = lstZoneRecevngMode.Find(r => r.ZoneID == zone.ID && r.KnobIndex == kIndex);
                            if (receivingMode != null) {
                                // The knob's current mode picks the table. Both mixed modes go to
                                // tabSingleConvChKnob, both advanced-conventional modes go to
                                // tabAdvancedConvChKnob, and trunking goes to
                                // tabP25TrunkingSystemKnob. Any other mode, including the scan
                                // modes, adds no statement for voice buffering.
                                switch (receivingMode.CurrentMode) {
                                    case PPSCSColumnValue.EnumPPSType.ModeMixedMode:
                                    case PPSCSColumnValue.EnumPPSType.ModeMixedMode3:
                                        // The buffering flag is quoted through ToSqlValue, and
                                        // kIndex is an integer formatted directly.
                                        sqlExc +=
                                            string.Format(
                                                "UPDATE tabSingleConvChKnob SET VoiceBuffering='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                                ToSqlValue(vDr["DelayPlayVoiceMsg"]), ToSqlValue(zone.ID), kIndex);
                                        break;
                                    case PPSCSColumnValue.EnumPPSType.ModeAdvanceConventional:
                                    case PPSCSColumnValue.EnumPPSType.ModeAdvanceConventional3:
                                        sqlExc +=
                                             string.Format(
                                                 "UPDATE tabAdvancedConvChKnob SET VoiceBuffering='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                                 ToSqlValue(vDr["DelayPlayVoiceMsg"]), ToSqlValue(zone.ID), kIndex);
                                        break;
                                    case PPSCSColumnValue.EnumPPSType.ModeTrunking:
                                        sqlExc +=
                                             string.Format(
                                                 "UPDATE tabP25TrunkingSystemKnob SET VoiceBuffering='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                                 ToSqlValue(vDr["DelayPlayVoiceMsg"]), ToSqlValue(zone.ID), kIndex);
                                        break;
                                }
                            }
                        }
                    }
                    // The statements gathered for all channels are sent in one call, and only if
                    // at least one was built.
                    if (!string.IsNullOrEmpty(sqlExc)) {
                        vPPSDataBll.ExeNonQuery(sqlExc);
                    }
                }
            }
            catch (Exception ex) {
                return false;
            }
            //安防告警方式
            sqlText = "SELECT Ch_id,Mode FROM tabAlertModeSetting;";
            try {
                vDtDrSettings = vU4PPSDataBll.ExcDataTable(sqlText);
                if (vDtDrSettings != null) {
                    sqlExc = "";
                    foreach (DataRow vDr in vDtDrSettings.Rows) {
                        //305
                        //3 0 5
                        //先找到Zone
                        var chid = Convert.ToInt32(vDr["Ch_id"]);
                        var kIndex = chid % 100;
                        var zoneNo = (chid - kIndex) / 100;
                        var zone = zones.Find(z => z.ZoneNo == zoneNo);
                        if (zone != null) {
                            var receivingMode = lstZoneRecevngMode.Find(r => r.ZoneID == zone.ID && r.KnobIndex == kIndex);
                            if (receivingMode != null) {
                                // Alert modes reach two more tables than voice buffering does. The
                                // three multi-channel scan modes go to tabMultiChannelScan, and
                                // all-band scan goes to tabAllBandScanChKnob.
                                switch (receivingMode.CurrentMode) {
                                    case PPSCSColumnValue.EnumPPSType.ModeMixedMode:
                                    case PPSCSColumnValue.EnumPPSType.ModeMixedMode3:
                                        // The target stores the alert mode one higher than the
                                        // source, so a source Mode of 0 is written as 1. A Mode
                                        // cell that cannot be converted to an integer throws and
                                        // ends the method with false.
                                        sqlExc +=
                                            string.Format("UPDATE tabSingleConvChKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                                Convert.ToInt32(vDr["Mode"]) + 1, ToSqlValue(zone.ID), kIndex);
                                        break;
                                    case PPSCSColumnValue.EnumPPSType.ModeAdvanceConventional:
                                    case PPSCSColumnValue.EnumPPSType.ModeAdvanceConventional3:
                                        sqlExc +=
                                  string.Format("UPDATE tabAdvancedConvChKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                      Convert.ToInt32(vDr["Mode"]) + 1, ToSqlValue(zone.ID), kIndex);
                                        break;
                                    case PPSCSColumnValue.EnumPPSType.ModeTrunking:
                                        sqlExc +=
                                  string.Format("UPDATE tabP25TrunkingSystemKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                      Convert.ToInt32(vDr["Mode"]) + 1, ToSqlValue(zone.ID), kIndex);
                                        break;
                                    case PPSCSColumnValue.EnumPPSType.ModeMultiChannelScan:
                                    case PPSCSColumnValue.EnumPPSType.ModeMulitScan:
                                    case PPSCSColumnValue.EnumPPSType.ModeMulitScan3:

                                        sqlExc +=
                                 string.Format("UPDATE tabMultiChannelScan SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                     Convert.ToInt32(vDr["Mode"]) + 1, ToSqlValue(zone.ID), kIndex);
                                        break;
                                    case PPSCSColumnValue.EnumPPSType.ModeAllBandScan:
                                        sqlExc +=
                                         string.Format("UPDATE tabAllBandScanChKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                             Convert.ToInt32(vDr["Mode"]) + 1, ToSqlValue(zone.ID), kIndex);
                                        break;
                                }
                            }
                        }
                    }
                    // The alert-mode updates for all channels are executed together as one batch.
                    if (!string.IsNullOrEmpty(sqlExc)) {
                        vPPSDataBll.ExeNonQuery(sqlExc);
                    }
                }
            }
            catch (Exception ex) {
                return false;
            }

            #endregion
            // Reached only after every settings group has been read and written without an
            // exception.
            return true;
        }

        #endregion
    }
}
