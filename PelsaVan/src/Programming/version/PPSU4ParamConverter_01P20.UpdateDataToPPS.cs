/*
 * Copies device settings from a U3 database file into the PPS database file by reading each source
 * table and writing UPDATE statements into the matching PPS table. Sections run one after another
 * in a fixed order, each in its own try block; the first exception returns false, and the sections
 * already run stay written. The two per-channel sections at the end split each channel ID into a
 * zone number and knob index. They look the knob up in zone and receiving-mode lists read once
 * from the PPS database, then send the update to whichever knob table matches that knob's current
 * mode.
 */
using System;
using System.Collections.Generic;
using PelsaVan.Business;
using System.Data;
using PelsaVan.ZoneData;

namespace PelsaVan.Programming.version
{
    public partial class PPSU4ParamConverter_01P20 : PPSU4ParamConverterBase
    {
        /// <summary>
        /// Values compared against ReceivingMode.CurrentMode in the per-channel switches; the value
        /// found decides which PPS knob table a channel's update is written to.
        /// </summary>
        private const int CHANNEL_MODE_ANALOG = 1;
        private const int CHANNEL_MODE_ANALOG_POCSAG = 33;
        private const int CHANNEL_MODE_AD_ANALOG = 65;
        private const int CHANNEL_MODE_AD_ANALOG_POCSAG = 97;
        private const int CHANNEL_MODE_P25_TRUNKING = 16;
        private const int CHANNEL_MODE_NON_PRIORITY_SCAN = 4;
        private const int CHANNEL_MODE_PRIORITY_SCAN = 36;
        private const int CHANNEL_MODE_FAIUP_SCAN = 68;
        private const int CHANNEL_MODE_ALLBANDSCAN = 8;

        /// <summary>
        /// Turns a source value into text for a single-quoted SQL literal by doubling each
        /// apostrophe, so O'Neil becomes O''Neil. A DBNull or null value becomes an empty string,
        /// so the column is set to ''.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// u3DbFile is the source; m_ppsDbFile, held by the base class, is the target. Returns true
        /// only when every section finishes without an exception.
        /// </summary>
        public override bool updateDataToPPS(string u3DbFile)
        {
            U4PPSDataRepository pdbU3 = new U4PPSDataRepository(u3DbFile);
            U4PPSDataRepository pdbPPS = new U4PPSDataRepository(m_ppsDbFile);
            string strSql = "";
            string strExeSql = "";

            //DutyStatus
            strSql = "SELECT DutyStatus,DutyCycle,StartTimeHr,StartTimeMin,EndTimeHr,EndTimeMin,OffDutyRecord FROM tabDutySetting;";
            // Reused by every section; each query replaces the previous table.
            DataTable dt = null;

            try
            {
                // If the query returns no rows, the Rows[0] reads below throw
                // IndexOutOfRangeException, which the catch turns into a false result.
                dt = pdbU3.ExcDataTable(strSql);

                if (null != dt)
                {
                    // Only the first source row is read. The statement has no WHERE clause, so
                    // every row in the target table receives these values.
                    strExeSql = string.Format("UPDATE  tabDutyStatusSetting SET DefaultDutyStatus='{0}', DutyCycle='{1}',StartTimeHr='{2}',StartTimeMin='{3}',EndTimeHr='{4}',EndTimeMin='{5}',OffDutyRecordFlag='{6}';",
                    SqlText(dt.Rows[0]["DutyStatus"]),
                    SqlText(dt.Rows[0]["DutyCycle"]),
                    SqlText(dt.Rows[0]["StartTimeHr"]),
                    SqlText(dt.Rows[0]["StartTimeMin"]),
                    SqlText(dt.Rows[0]["EndTimeHr"]),
                    SqlText(dt.Rows[0]["EndTimeMin"]),
                    SqlText(dt.Rows[0]["OffDutyRecord"]));

                    pdbPPS.ExeNonQuery(strExeSql);
                }
            }
            catch (Exception e)
            {
                return false;
            }

            //Keypad lock
            strSql = "SELECT AutoKeyPadLock FROM tabKeypadLockSetting;";
            try
            {
                dt = pdbU3.ExcDataTable(strSql);

                if (null != dt)
                {
                    // Source column AutoKeyPadLock maps to target column AutoKeypadLock.
                    strExeSql = string.Format("UPDATE tabKeypadLockSetting SET AutoKeypadLock='{0}';", SqlText(dt.Rows[0]["AutoKeyPadLock"]));

                    pdbPPS.ExeNonQuery(strExeSql);
                }
            }
            catch (Exception e)
            {
                return false;
            }

            //AlertTone
            strSql = "SELECT funcClass,type,Volume FROM tabFuncClassToneVolume;";
            try
            {
                dt = pdbU3.ExcDataTable(strSql);

                if (null != dt)
                {
                    strExeSql = "";
                    // Unlike the single-row sections, every source row produces its own statement.
                    // They are joined into one string and passed to ExeNonQuery in a single call.
                    foreach (DataRow r in dt.Rows)
                    {
                        decimal valume = Convert.ToDecimal(r["Volume"]);
                        int vu = 0;
                        // Maps the source volume onto a 0 to 5 scale. Above 48 gives 0. Otherwise
                        // the result is 5 minus volume/11, rounded by Convert.ToInt32, which
                        // rounds halves to even. For example, 0 gives 5, 22 gives 5-2=3, 48 gives
                        // 5-4=1, and 5.5 gives 5-0=5.
                        if (valume > 48)
                        {
                            vu = 0;
                        }
                        else
                        {
                            vu = 5 - Convert.ToInt32(valume / 11);
                        }
                        // Format arguments are in the order funcClass, type, vu, so {0} fills the
                        // WHERE clause while {1} and {2} fill the SET list.
                        strExeSql += string.Format("UPDATE tabFuncClassToneVolume SET type='{1}', volume='{2}' WHERE funcClass ='{0}';", SqlText(r["funcClass"]), SqlText(r["type"]), vu);
                    }
                    // When the source table is empty, no statement is built and nothing is sent.
                    if (!string.IsNullOrEmpty(strExeSql))
                    {
                        pdbPPS.ExeNonQuery(strExeSql);
                    }
                }
            }
            catch (Exception e)
            {
                return false;
            }

            //menu setting
            strSql = "SELECT showMsgContentOn FROM tabFunctionsOnOff;";
            try
            {
                dt = pdbU3.ExcDataTable(strSql);

                if (null != dt)
                {
                    // A source flag from tabFunctionsOnOff is written into a different target
                    // table, tabTextMessage, with no WHERE clause.
                    strExeSql = string.Format("UPDATE tabTextMessage SET IsAutoShow='{0}';", SqlText(dt.Rows[0]["showMsgContentOn"]));

                    pdbPPS.ExeNonQuery(strExeSql);
                }
            }
            catch (Exception e)
            {
                return false;
            }

            //Backlight
            strSql = "SELECT Mode,BrightnessLevel FROM tabBackLightModeSetting;";
            try
            {
                dt = pdbU3.ExcDataTable(strSql);

                if (null != dt)
                {
                    // Target table tabBackLightModeSettings and column BrightLevel are named
                    // differently from the source table and BrightnessLevel.
                    strExeSql = string.Format("UPDATE tabBackLightModeSettings SET Mode='{0}',BrightLevel='{1}';", SqlText(dt.Rows[0]["Mode"]), SqlText(dt.Rows[0]["BrightnessLevel"]));

                    pdbPPS.ExeNonQuery(strExeSql);
                }
            }
            catch (Exception e)
            {
                return false;
            }

            //Backlight timer
            strSql = "SELECT DefaultTime FROM tabBackLightSettings;";
            try
            {
                dt = pdbU3.ExcDataTable(strSql);

                if (null != dt)
                {
                    strExeSql = string.Format("UPDATE tabBackLightSettings SET  DefaultTime='{0}';", SqlText(dt.Rows[0]["DefaultTime"]));

                    pdbPPS.ExeNonQuery(strExeSql);
                }
            }
            catch (Exception e)
            {
                return false;
            }

            //Date & Time
            strSql = "SELECT date_format,hour_format FROM tabDateTimeSetting;";
            try
            {
                dt = pdbU3.ExcDataTable(strSql);

                if (null != dt)
                {
                    strExeSql = string.Format("UPDATE tabDateTimeSetting SET date_format='{0}',hour_format='{1}';", SqlText(dt.Rows[0]["date_format"]), SqlText(dt.Rows[0]["hour_format"]));
                    pdbPPS.ExeNonQuery(strExeSql);
                }
            }
            catch (Exception e)
            {
                return false;
            }

            //Image setting(full picture Preference)
            strSql = "SELECT HdphotoPercentForShow FROM tabImageBoxSetting;";
            try
            {
                dt = pdbU3.ExcDataTable(strSql);

                if (null != dt)
                {
                    // Going through ToString means a DBNull value becomes "", and Convert.ToInt32
                    // then throws FormatException, which returns false.
                    int ipercent = Convert.ToInt32(dt.Rows[0]["HdphotoPercentForShow"].ToString());
                    // Buckets the percentage into one of three target values. 90 or more becomes
                    // 95, 80 to 89 becomes 85, and anything lower becomes 70. For example, 92
                    // gives 95, 80 gives 85, and 50 gives 70.
                    if (ipercent >= 90)
                    {
                        ipercent = 95;
                    }
                    else if (ipercent >= 80)
                    {
                        ipercent = 85;
                    }
                    else
                    {
                        ipercent = 70;
                    }
                    // ipercent is always one of the three integers chosen above, so it is written
                    // without SqlText.
                    strExeSql = string.Format("UPDATE tabImageMessage SET HdphotoPercentForShow='{0}';", ipercent);
                    pdbPPS.ExeNonQuery(strExeSql);
                }
            }
            catch (Exception e)
            {
                return false;
            }

            //play voice memo automatically
            strSql = "SELECT playOption FROM tabVoiceMemoSettings;";
            try
            {
                dt = pdbU3.ExcDataTable(strSql);

                if (null != dt)
                {
                    // Source table tabVoiceMemoSettings maps to target tabVoiceMemoSetting, which
                    // is singular.
                    strExeSql = string.Format("UPDATE tabVoiceMemoSetting SET playOption='{0}';", SqlText(dt.Rows[0]["playOption"]));
                    pdbPPS.ExeNonQuery(strExeSql);
                }
            }
            catch (Exception e)
            {
                return false;
            }

            //No signal alert out of range
            strSql = "SELECT InOutRangeAlert FROM tabOutRangeSetting;";
            try
            {
                dt = pdbU3.ExcDataTable(strSql);

                if (null != dt)
                {
                    strExeSql = string.Format("UPDATE tabOutRangeSetting SET InOutRangeAlert='{0}';", SqlText(dt.Rows[0]["InOutRangeAlert"]));
                    pdbPPS.ExeNonQuery(strExeSql);
                }
            }
            catch (Exception e)
            {
                return false;
            }

            // These loads sit outside any try block, so an exception here reaches the caller
            // instead of producing false. zones and zoneReceiveMode serve as lookup tables for
            // both per-channel sections.
            List<Zone> zones = pdbPPS.GetAllZone();
            List<ReceivingMode> zoneReceiveMode = pdbPPS.GetAllZoneRecevingModeLst();
            List<SingleConvCHKnob> singleConvCHS = pdbPPS.GetAllSingleConvCHKnob();
            List<AdvancedConvCHKnob> advancedConvCHS = pdbPPS.GetAllAdvanceConventionalChs();
            List<P25TrunkingSystemKnob> trunkingSystems = pdbPPS.GetAllTrunkingSystemKnob();
            List<MultiChannelScan> multiChScans = pdbPPS.GetAllMultiChannelScan();
            List<AllBandScanCHKnob> allBandList = pdbPPS.GetAllAllBandScanList();

            //FunctionOnOffOfChan
            strSql = "SELECT ChannelID,DelayPlayVoiceMsg FROM tabFunctionOnOffOfChan;";
            try
            {
                dt = pdbU3.ExcDataTable(strSql);

                if (null != dt)
                {
                    strExeSql = "";
                    foreach (DataRow r in dt.Rows)
                    {
                        // Channel IDs pack the zone number and knob index as zoneNo*100 + knob.
                        // For example, 1203 gives kIndex 3 and zoneNo 12.
                        int ckId = Convert.ToInt32(r["ChannelID"]);
                        int kIndex = ckId % 100;
                        int zoneNo = (ckId - kIndex) / 100;
                        // List.Find returns null when nothing matches, so a source channel whose
                        // zone number is absent from the PPS zones is skipped without error.
                        Zone zone = zones.Find(z => z.ZoneNo == zoneNo);
                        if (null != zone)
                        {
                            // The receiving mode is matched on the zone's ID, not its ZoneNo,
                            // together with the decoded knob index.
                            var mode = zoneReceiveMode.Find(rm => rm.ZoneID == zone.ID && rm.KnobIndex == kIndex);
                            if (null != mode)
                            {
                                // Only the analog, AD analog and P25 trunking modes carry
                                // VoiceBuffering. Scan modes and any other value fall to default
                                // and produce no statement.
                                switch (mode.CurrentMode)
                                {
                                    case CHANNEL_MODE_ANALOG:
                                    case CHANNEL_MODE_ANALOG_POCSAG:
                                        strExeSql += string.Format("UPDATE tabSingleConvChKnob SET VoiceBuffering='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", SqlText(r["DelayPlayVoiceMsg"]), zone.ID, kIndex);
                                        break;
                                    case CHANNEL_MODE_AD_ANALOG:
                                    case CHANNEL_MODE_AD_ANALOG_POCSAG:
                                        strExeSql += string.Format("UPDATE tabAdvancedConvChKnob SET VoiceBuffering='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", SqlText(r["DelayPlayVoiceMsg"]), zone.ID, kIndex);
                                        break;
                                    case CHANNEL_MODE_P25_TRUNKING:
                                        strExeSql += string.Format("UPDATE tabP25TrunkingSystemKnob SET VoiceBuffering='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", SqlText(r["DelayPlayVoiceMsg"]), zone.ID, kIndex);
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                    // Skips the database call when no row resolved to a known zone, knob and
                    // supported mode.
                    if (!string.IsNullOrEmpty(strExeSql))
                    {
                        pdbPPS.ExeNonQuery(strExeSql);
                    }
                }
            }
            catch (Exception e)
            {
                return false;
            }

            //AlertModeSetting
            strSql = "SELECT Ch_id,Mode FROM tabAlertModeSetting;";
            try
            {
                dt = pdbU3.ExcDataTable(strSql);

                if (null != dt)
                {
                    strExeSql = "";
                    foreach (DataRow r in dt.Rows)
                    {
                        // The same channel ID decoding as the VoiceBuffering section, read from
                        // the Ch_id column here.
                        int ckId = Convert.ToInt32(r["Ch_id"]);
                        int kIndex = ckId % 100;
                        int zoneNo = (ckId - kIndex) / 100;
                        Zone zone = zones.Find(z => z.ZoneNo == zoneNo);
                        if (null != zone)
                        {
                            var mode = zoneReceiveMode.Find(rm => rm.ZoneID == zone.ID && rm.KnobIndex == kIndex);
                            if (null != mode)
                            {
                                switch (mode.CurrentMode)
                                {
                                    case CHANNEL_MODE_ANALOG:
                                    case CHANNEL_MODE_ANALOG_POCSAG:
                                        // The source mode is shifted by one before storing, so a
                                        // source value of 0 is written as 1 and 2 is written as 3.
                                        strExeSql += string.Format("UPDATE tabSingleConvChKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", Convert.ToInt32(r["Mode"]) + 1, zone.ID, kIndex);
                                        break;
                                    case CHANNEL_MODE_AD_ANALOG:
                                    case CHANNEL_MODE_AD_ANALOG_POCSAG:
                                        strExeSql += string.Format("UPDATE tabAdvancedConvChKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", Convert.ToInt32(r["Mode"]) + 1, zone.ID, kIndex);
                                        break;
                                    case CHANNEL_MODE_P25_TRUNKING:
                                        strExeSql += string.Format("UPDATE tabP25TrunkingSystemKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", Convert.ToInt32(r["Mode"]) + 1, zone.ID, kIndex);
                                        break;
                                    // Unlike the VoiceBuffering section, scan knobs also receive
                                    // an AlertMode. All three multi-channel scan modes share
                                    // tabMultiChannelScan.
                                    case CHANNEL_MODE_NON_PRIORITY_SCAN:
                                    case CHANNEL_MODE_PRIORITY_SCAN:
                                    case CHANNEL_MODE_FAIUP_SCAN:
                                        strExeSql += string.Format("UPDATE tabMultiChannelScan SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", Convert.ToInt32(r["Mode"]) + 1, zone.ID, kIndex);
                                        break;
                                    // All-band scan knobs are updated in their own table,
                                    // tabAllBandScanChKnob.
                                    case CHANNEL_MODE_ALLBANDSCAN:
                                        strExeSql += string.Format("UPDATE tabAllBandScanChKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", Convert.ToInt32(r["Mode"]) + 1, zone.ID, kIndex);
                                        break;

                                    default:
                                        break;
                                }
                            }
                        }
                    }
                    // Skips the database call when no row produced an AlertMode update.
                    if (!string.IsNullOrEmpty(strExeSql))
                    {
                        pdbPPS.ExeNonQuery(strExeSql);
                    }
                }
            }
            catch (Exception e)
            {
                return false;
            }

            // Reached only after every section has run without throwing.
            return true;
        }
    }
}
