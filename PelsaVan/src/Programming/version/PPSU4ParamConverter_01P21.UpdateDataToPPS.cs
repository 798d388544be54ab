/*
 * Copies device settings from a U4 backup database into the PPS programming database for this
 * converter's data version. The method opens both databases and runs a fixed sequence of sections.
 * Each section reads one source table and issues UPDATE statements on the PPS side, passing values
 * through SqlText so quotes survive inside the SQL literals. Most sections copy the first source
 * row onto every row of a target table, while the volume and image sections remap values and the
 * per-channel sections split each channel ID to find which PPS knob table to update. An exception
 * inside a section stops the run and returns false, and this method does not revert updates from
 * earlier sections.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CommByLinuxSocket;
using PelsaVan.Business;
using PelsaVan.ZoneData;

namespace PelsaVan.Programming.version
{
    /// <summary>
    /// 01.21 版本数据到PPS编程数据库数据的转换
    /// </summary>
    public partial class PPSU4ParamConverter_01P21 : PPSU4ParamConverterBase
    {
        /// <summary>
        /// 更新指定U4数据库中的指定数据到PPS编程数据库中
        /// </summary>
        /// <param name="u3DbFile">U4备份文件名称</param>
        /// <returns>执行成功返回true</returns>
        public override bool updateDataToPPS(string u3DbFile)
        {
            // Source database; only SELECT statements are run against it.
            U4PPSDataRepository db = new U4PPSDataRepository(u3DbFile);
            // Target database; every UPDATE and the zone and receiving-mode lookups go to this
            // one.
            U4PPSDataRepository dbPPS = new U4PPSDataRepository(this.m_ppsDbFile);

            // sqlCmd holds each section's SELECT and sqlUpdatePPSCmd holds the UPDATE text built
            // from its result; both are overwritten section by section.
            string sqlCmd = "";
            string sqlUpdatePPSCmd = "";

            //Duty Setting
            sqlCmd = "SELECT DutyStatus,DutyCycle,StartTimeHr,StartTimeMin,EndTimeHr,EndTimeMin,OffDutyRecord FROM tabDutySetting;";
            // Reused for every section's result, so each section reads it right after its own
            // query.
            DataTable dtRec = null;
            try
            {
                dtRec = db.ExcDataTable(sqlCmd);
                // A null result skips the section and the run continues. A table with no rows
                // behaves differently: Rows[0] then throws, and the catch returns false.
                if (dtRec != null)
                {
                    // There is no WHERE clause, so the first source row's values are written to
                    // every row of tabDutyStatusSetting. Two column names differ between the
                    // schemas: DutyStatus becomes DefaultDutyStatus and OffDutyRecord becomes
                    // OffDutyRecordFlag.
                    sqlUpdatePPSCmd = string.Format("UPDATE  tabDutyStatusSetting SET DefaultDutyStatus='{0}', DutyCycle='{1}',StartTimeHr='{2}',StartTimeMin='{3}',EndTimeHr='{4}',EndTimeMin='{5}',OffDutyRecordFlag='{6}';",
                    SqlText(dtRec.Rows[0]["DutyStatus"]), SqlText(dtRec.Rows[0]["DutyCycle"]), SqlText(dtRec.Rows[0]["StartTimeHr"]), SqlText(dtRec.Rows[0]["StartTimeMin"]), SqlText(dtRec.Rows[0]["EndTimeHr"]), SqlText(dtRec.Rows[0]["EndTimeMin"]), SqlText(dtRec.Rows[0]["OffDutyRecord"]));

                    dbPPS.ExeNonQuery(sqlUpdatePPSCmd);
                }
            }
            catch (System.Exception e)
            {
                // The exception is discarded; the caller only sees false, and no later section
                // runs.
                return false;
            }

            //keyPadLock
            sqlCmd = "SELECT AutoKeyPadLock FROM tabKeypadLockSetting;";
            try
            {
                dtRec = db.ExcDataTable(sqlCmd);
                if (dtRec != null)
                {
                    // Copies the single flag into every row of the PPS keypad lock table.
                    sqlUpdatePPSCmd = string.Format("UPDATE tabKeypadLockSetting SET AutoKeypadLock='{0}';", SqlText(dtRec.Rows[0]["AutoKeyPadLock"]));

                    dbPPS.ExeNonQuery(sqlUpdatePPSCmd);
                }
            }
            catch (System.Exception e)
            {
                return false;
            }

            //FuncClassToneVolume
            sqlCmd = "SELECT funcClass,type,Volume FROM tabFuncClassToneVolume;";
            try
            {
                dtRec = db.ExcDataTable(sqlCmd);
                if (dtRec != null)
                {
                    // Reset so statements from an earlier section are not sent again; the loop
                    // appends one UPDATE per source row, and all of them go to the database in a
                    // single call.
                    sqlUpdatePPSCmd = "";
                    foreach (DataRow dr in dtRec.Rows)
                    {
                        decimal vol = Convert.ToDecimal(dr["Volume"]);
                        int newVol = 0;
                        // Maps the source volume onto a 0 to 5 scale. Anything above 48 becomes 0;
                        // otherwise the result is 5 minus vol/11, rounded by Convert.ToInt32,
                        // which rounds halves to even. For example, 0 gives 5, 22 gives 3, and 48
                        // gives 5 - 4 = 1 because 48/11 is about 4.36. A value of 16.5 gives 5 - 2
                        // = 3 because 1.5 rounds to 2.
                        if (vol > 48)
                        {
                            newVol = 0;
                        }
                        else
                        {
                            newVol = 5 - Convert.ToInt32(vol / 11);
                        }
                        // funcClass fills placeholder {0} and selects the target row; type is
                        // copied and volume is replaced by the mapped value.
                        sqlUpdatePPSCmd += string.Format("UPDATE tabFuncClassToneVolume SET type='{1}', volume='{2}' WHERE funcClass ='{0}';", SqlText(dr["funcClass"]), SqlText(dr["type"]), newVol);
                    }
                    // An empty source table leaves the text empty, so no command is sent.
                    if (!string.IsNullOrEmpty(sqlUpdatePPSCmd))
                    {
                        dbPPS.ExeNonQuery(sqlUpdatePPSCmd);
                    }
                }
            }
            catch (System.Exception e)
            {
                return false;
            }

            //MessageOnOff
            sqlCmd = "SELECT showMsgContentOn FROM tabFunctionsOnOff;";
            try
            {
                dtRec = db.ExcDataTable(sqlCmd);
                if (dtRec != null)
                {
                    // The source switch for showing message content becomes IsAutoShow on every
                    // text message row.
                    sqlUpdatePPSCmd = string.Format("UPDATE tabTextMessage SET IsAutoShow='{0}';", SqlText(dtRec.Rows[0]["showMsgContentOn"]));

                    dbPPS.ExeNonQuery(sqlUpdatePPSCmd);
                }
            }
            catch (System.Exception e)
            {
                return false;
            }

            //backlight
            sqlCmd = "SELECT Mode,BrightnessLevel FROM tabBackLightModeSetting;";
            try
            {
                dtRec = db.ExcDataTable(sqlCmd);
                if (dtRec != null)
                {
                    // BrightnessLevel is copied into the PPS column BrightLevel, on every row of
                    // tabBackLightModeSettings.
                    sqlUpdatePPSCmd = string.Format("UPDATE tabBackLightModeSettings SET Mode='{0}',BrightLevel='{1}';", SqlText(dtRec.Rows[0]["Mode"]), SqlText(dtRec.Rows[0]["BrightnessLevel"]));

                    dbPPS.ExeNonQuery(sqlUpdatePPSCmd);
                }
            }
            catch (System.Exception e)
            {
                return false;
            }

            // Second backlight section: the default backlight time comes from a separate source
            // table.
            sqlCmd = "SELECT DefaultTime FROM tabBackLightSettings;";
            try
            {
                dtRec = db.ExcDataTable(sqlCmd);
                if (dtRec != null)
                {
                    sqlUpdatePPSCmd = string.Format("UPDATE tabBackLightSettings SET  DefaultTime='{0}';", SqlText(dtRec.Rows[0]["DefaultTime"]));

                    dbPPS.ExeNonQuery(sqlUpdatePPSCmd);
                }
            }
            catch (System.Exception e)
            {
                return false;
            }

            //DateTimeSetting
            sqlCmd = "SELECT date_format,hour_format FROM tabDateTimeSetting;";
            try
            {
                dtRec = db.ExcDataTable(sqlCmd);
                if (dtRec != null)
                {
                    // Date and hour formats are copied unchanged, with the same column names on
                    // both sides.
                    sqlUpdatePPSCmd = string.Format("UPDATE tabDateTimeSetting SET date_format='{0}',hour_format='{1}';", SqlText(dtRec.Rows[0]["date_format"]), SqlText(dtRec.Rows[0]["hour_format"]));

                    dbPPS.ExeNonQuery(sqlUpdatePPSCmd);
                }
            }
            catch (System.Exception e)
            {
                return false;
            }

            //ImageBoxSetting
            sqlCmd = "SELECT HdphotoPercentForShow FROM tabImageBoxSetting;";
            try
            {
                dtRec = db.ExcDataTable(sqlCmd);
                if (dtRec != null)
                {
                    // Parsed from its string form, so a DBNull value (which gives an empty string)
                    // or non-numeric text throws FormatException, and the method returns false.
                    int hdphotoPercentForShow = Convert.ToInt32(dtRec.Rows[0]["HdphotoPercentForShow"].ToString());
                    // Buckets the percentage into three PPS levels: 90 or more becomes 95, 80 to
                    // 89 becomes 85, and anything lower becomes 70. For example, 92 gives 95, 80
                    // gives 85 and 79 gives 70.
                    if (hdphotoPercentForShow >= 90)
                    {
                        hdphotoPercentForShow = 95;
                    }
                    else if (hdphotoPercentForShow >= 80)
                    {
                        hdphotoPercentForShow = 85;
                    }
                    else
                    {
                        hdphotoPercentForShow = 70;
                    }
                    // The source table is tabImageBoxSetting, but the target is tabImageMessage.
                    sqlUpdatePPSCmd = string.Format("UPDATE tabImageMessage SET HdphotoPercentForShow='{0}';", hdphotoPercentForShow);

                    dbPPS.ExeNonQuery(sqlUpdatePPSCmd);
                }
            }
            catch (System.Exception e)
            {
                return false;
            }

            //VoiceMemoSetting
            sqlCmd = "SELECT playOption FROM tabVoiceMemoSettings;";
            try
            {
                dtRec = db.ExcDataTable(sqlCmd);
                if (dtRec != null)
                {
                    // The source table is tabVoiceMemoSettings and the target is
                    // tabVoiceMemoSetting; playOption is copied unchanged.
                    sqlUpdatePPSCmd = string.Format("UPDATE tabVoiceMemoSetting SET playOption='{0}';", SqlText(dtRec.Rows[0]["playOption"]));

                    dbPPS.ExeNonQuery(sqlUpdatePPSCmd);
                }
            }
            catch (System.Exception e)
            {
                return false;
            }

            //OutRangeSetting
            sqlCmd = "SELECT InOutRangeAlert FROM tabOutRangeSetting;";
            try
            {
                dtRec = db.ExcDataTable(sqlCmd);
                if (dtRec != null)
                {
                    // InOutRangeAlert is copied unchanged to every row of tabOutRangeSetting.
                    sqlUpdatePPSCmd = string.Format("UPDATE tabOutRangeSetting SET InOutRangeAlert='{0}';", SqlText(dtRec.Rows[0]["InOutRangeAlert"]));

                    dbPPS.ExeNonQuery(sqlUpdatePPSCmd);
                }
            }
            catch (System.Exception e)
            {
                return false;
            }

            // PPS zones and receiving modes are loaded once, before the per-channel sections, and
            // then searched in memory for each source row. They are read outside any try block, so
            // an exception here propagates to the caller instead of returning false.
            List<Zone> dbPPSAllZones = dbPPS.GetAllZone();
            List<ReceivingMode> dbPPSAllZoneRecevingModes = dbPPS.GetAllZoneRecevingModeLst();

            //Single Zone
            List<SingleConvCHKnob> dbpPPSAllSingleConvCHKnob = dbPPS.GetAllSingleConvCHKnob();
            //Advanced Conventional
            List<AdvancedConvCHKnob> dbpPPSAllAdvConvCHKnob = dbPPS.GetAllAdvanceConventionalChs();
            //Trunked
            List<P25TrunkingSystemKnob> dbpPPSAllP25TrunkingSystemKnob = dbPPS.GetAllTrunkingSystemKnob();

            List<MultiChannelScan> dbpPPSAllMultiChannelScan = dbPPS.GetAllMultiChannelScan();

            List<AllBandScanCHKnob> dbpPPSAllBandScan = dbPPS.GetAllAllBandScanList();


            //delayplay of single zone
            sqlCmd = "SELECT ChannelID,DelayPlayVoiceMsg FROM tabFunctionOnOffOfChan;";
            try
            {
                dtRec = db.ExcDataTable(sqlCmd);
                if (dtRec != null)
                {
                    sqlUpdatePPSCmd = "";
                    foreach (DataRow dr in dtRec.Rows)
                    {
                        // A channel ID packs the zone number into the hundreds and the knob index
                        // into the last two digits, so knob indexes range from 0 to 99. For
                        // example, 1203 gives kIndex 3 and zoneNo 12.
                        int chID = Convert.ToInt32(dr["ChannelID"]);
                        int kIndex = chID % 100;
                        int zoneNo = (chID - kIndex) / 100;
                        // Find returns the first zone with that number, or null; channels without
                        // a match are skipped without error.
                        Zone z = dbPPSAllZones.Find(delegate (Zone z1)
                        {
                            return (z1.ZoneNo == zoneNo);
                        });
                        if (z != null)
                        {
                            // The receiving mode of the zone's knob decides which PPS knob table
                            // holds the channel.
                            ReceivingMode r = dbPPSAllZoneRecevingModes.Find(delegate (ReceivingMode r1)
                            {
                                return (r1.ZoneID == z.ID && r1.KnobIndex == kIndex);
                            });
                            if (r != null)
                            {
                                // Only the mode codes listed here are updated; a row with any
                                // other mode is left unconverted.
                                switch (r.CurrentMode)
                                {
                                    // Codes 0x01 and 0x21 go to tabSingleConvChKnob, 0x41 and 0x61
                                    // to tabAdvancedConvChKnob, and 0x10 to
                                    // tabP25TrunkingSystemKnob. In each case the source
                                    // DelayPlayVoiceMsg value becomes VoiceBuffering.
                                    case 0x01:
                                    case 0x21:
                                        //Anolog
                                        sqlUpdatePPSCmd += string.Format("UPDATE tabSingleConvChKnob SET VoiceBuffering='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", SqlText(dr["DelayPlayVoiceMsg"]), SqlText(z.ID), kIndex);
                                        break;
                                    case 0x41:
                                    case 0x61:
                                        //DMR
                                        sqlUpdatePPSCmd += string.Format("UPDATE tabAdvancedConvChKnob SET VoiceBuffering='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", SqlText(dr["DelayPlayVoiceMsg"]), SqlText(z.ID), kIndex);
                                        break;
                                    case 0x10:
                                        //P25 Trunked
                                        sqlUpdatePPSCmd += string.Format("UPDATE tabP25TrunkingSystemKnob SET VoiceBuffering='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", SqlText(dr["DelayPlayVoiceMsg"]), SqlText(z.ID), kIndex);
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                    // All matched channels are sent in one call; if none matched, nothing is
                    // executed.
                    if (!string.IsNullOrEmpty(sqlUpdatePPSCmd))
                    {
                        dbPPS.ExeNonQuery(sqlUpdatePPSCmd);
                    }
                }
            }
            catch (System.Exception e)
            {
                return false;
            }

            //AlertMode
            sqlCmd = "SELECT Ch_id,Mode FROM tabAlertModeSetting;";
            try
            {
                dtRec = db.ExcDataTable(sqlCmd);
                if (dtRec != null)
                {
                    sqlUpdatePPSCmd = "";
                    foreach (DataRow dr in dtRec.Rows)
                    {
                        // Same channel ID split as the delay-play section: 1203 means zone 12,
                        // knob 3.
                        int chID = Convert.ToInt32(dr["Ch_id"]);
                        int kIndex = chID % 100;
                        int zoneNo = (chID - kIndex) / 100;
                        Zone z = dbPPSAllZones.Find(delegate (Zone z1)
                        {
                            return (z1.ZoneNo == zoneNo);
                        });
                        if (z != null)
                        {
                            ReceivingMode r = dbPPSAllZoneRecevingModes.Find(delegate (ReceivingMode r1)
                            {
                                return (r1.ZoneID == z.ID && r1.KnobIndex == kIndex);
                            });
                            if (r != null)
                            {
                                // Unlike delay play, alert mode also reaches scan knobs: 0x04,
                                // 0x24 and 0x44 update tabMultiChannelScan, and 0x08 updates
                                // tabAllBandScanChKnob.
                                switch (r.CurrentMode)
                                {
                                    // The source Mode is shifted up by one for PPS, so a source
                                    // Mode of 0 is stored as AlertMode 1 and 2 as 3. Mode passes
                                    // through Convert.ToInt32, so a value that cannot be converted
                                    // throws, and the method returns false.
                                    case 0x01:
                                    case 0x21:
                                        //Anolog
                                        sqlUpdatePPSCmd += string.Format("UPDATE tabSingleConvChKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", Convert.ToInt32(dr["Mode"]) + 1, SqlText(z.ID), kIndex);
                                        break;
                                    case 0x41:
                                    case 0x61:
                                        //DMR
                                        sqlUpdatePPSCmd += string.Format("UPDATE tabAdvancedConvChKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", Convert.ToInt32(dr["Mode"]) + 1, SqlText(z.ID), kIndex);
                                        break;
                                    case 0x10:
                                        //P25 Trunked
                                        sqlUpdatePPSCmd += string.Format("UPDATE tabP25TrunkingSystemKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", Convert.ToInt32(dr["Mode"]) + 1, SqlText(z.ID), kIndex);
                                        break;
                                    case 0x04:
                                    case 0x24:
                                    case 0x44:
                                        //Channel Scan
                                        sqlUpdatePPSCmd += string.Format("UPDATE tabMultiChannelScan SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", Convert.ToInt32(dr["Mode"]) + 1, SqlText(z.ID), kIndex);
                                        break;
                                    case 0x08:
                                        //All-band
                                        sqlUpdatePPSCmd += string.Format("UPDATE tabAllBandScanChKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", Convert.ToInt32(dr["Mode"]) + 1, SqlText(z.ID), kIndex);
                                        break;
                                    default:
                                        break;
                                }

                            }
                        }
                    }
                    // The batch is sent once after the loop; no statement is sent when no channel
                    // matched.
                    if (!string.IsNullOrEmpty(sqlUpdatePPSCmd))
                    {
                        dbPPS.ExeNonQuery(sqlUpdatePPSCmd);
                    }
                }
            }
            catch (System.Exception e)
            {
                return false;
            }
            // Reached only when every section either ran or was skipped because of a null result.
            return true;
        }

        /// <summary>
        /// 将值转换为可安全放入SQL单引号字符串中的文本
        /// </summary>
        private static string SqlText(object value)
        {
            // Convert.ToString turns null or DBNull into an empty string. Each single quote is
            // doubled so the value stays inside the quoted SQL literal; for example, a'b becomes
            // a''b.
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
