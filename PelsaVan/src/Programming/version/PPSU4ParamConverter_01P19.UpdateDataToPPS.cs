/*
 * Copies settings from an older parameter database file into the PPS database by reading each
 * source table and writing UPDATE statements against the matching PPS tables. The steps run in a
 * fixed order, each in its own try block, and the first exception makes the method return false;
 * updates already executed by earlier steps stay written. Global settings take the first source
 * row and rewrite every target row, with some values rescaled on the way. Per-channel settings
 * split a channel id into zone and knob, look up the PPS zone and its receiving mode, and pick the
 * knob table from the mode code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PelsaVan.Business;
using PelsaVan.RegionData;
using PelsaVan.SmsData;
using PelsaVan.ImageData;
using PelsaVan.ZoneData;
using System.Windows.Forms;

namespace PelsaVan.Programming.version
{
    public partial class PPSU4ParamConverter_01P19 : PPSU4ParamConverterBase
    {

        /// <summary>
        /// 把U3的参数更新到PPS的数据库中。
        /// </summary>
        /// <param name="u3DbFile"></param>
        /// <returns></returns>
        public override bool updateDataToPPS(String u3DbFile)
        {
            
            // The source database is read only; every write below goes to ppsDb.
            U4PPSDataRepository u3dsDb = new U4PPSDataRepository(u3DbFile);
            // m_ppsDbFile is not set in this method, so it must point at the PPS database before
            // the call.
            U4PPSDataRepository ppsDb = new U4PPSDataRepository(m_ppsDbFile);

            String sql = "";
            String updatePPSSql = "";

            #region 1.转化Ch Dly Setting参数
            sql = @"SELECT DutyStatus,DutyCycle,StartTimeHr,StartTimeMin,EndTimeHr,EndTimeMin,OffDutyRecord FROM tabDutySetting;";
            DataTable dt = null;
            try
            {
                // Each block reuses dt and updatePPSSql, so every step overwrites the previous
                // step's values before using them.
                dt = u3dsDb.ExcDataTable(sql);
                if (dt != null)
                {
                    // Only the first source row is read, and the UPDATE has no WHERE, so every row
                    // of tabDutyStatusSetting gets the same values. An empty source table makes
                    // Rows[0] throw, which the catch turns into a false result.
                    updatePPSSql = String.Format("UPDATE  tabDutyStatusSetting SET DefaultDutyStatus='{0}', DutyCycle='{1}'," +
                        "StartTimeHr='{2}',StartTimeMin='{3}',EndTimeHr='{4}',EndTimeMin='{5}',OffDutyRecordFlag='{6}';",
                            SqlText(dt.Rows[0]["DutyStatus"]),
                            SqlText(dt.Rows[0]["DutyCycle"]),
                            SqlText(dt.Rows[0]["StartTimeHr"]),
                            SqlText(dt.Rows[0]["StartTimeMin"]),
                            SqlText(dt.Rows[0]["EndTimeHr"]),
                            SqlText(dt.Rows[0]["EndTimeMin"]),
                            SqlText(dt.Rows[0]["OffDutyRecord"]));

                    // Steps run one after another on separate calls, so a failure in a later step
                    // does not undo this one.
                    ppsDb.ExeNonQuery(updatePPSSql);
                }
            }
            catch (Exception e)
            {
                // Returning here skips every later step.
                return false;
            }

            ///AutoKeypadLock
            sql = @"SELECT AutoKeyPadLock FROM tabKeypadLockSetting;";

            try
            {
                dt = u3dsDb.ExcDataTable(sql);
                if (dt != null)
                {
                    // The column is read as AutoKeyPadLock and written as AutoKeypadLock; only the
                    // target spelling matters for the UPDATE.
                    updatePPSSql = String.Format("UPDATE tabKeypadLockSetting SET AutoKeypadLock='{0}';",
                        SqlText(dt.Rows[0]["AutoKeyPadLock"]));

                    ppsDb.ExeNonQuery(updatePPSSql);
                }
            }
            catch (Exception e)
            {
                return false;
            }

            /// tabFuncClassToneVolume
            sql = @"SELECT funcClass,type,Volume FROM tabFuncClassToneVolume;";

            try
            {
                dt = u3dsDb.ExcDataTable(sql);
                if (dt != null)
                {
                    // Reset before the loop so no statement from an earlier step leaks into this
                    // batch.
                    updatePPSSql = "";
                    foreach (DataRow row in dt.Rows)
                    {
                        // Convert.ToDecimal throws on a DBNull or non-numeric Volume, which ends
                        // the method with false.
                        decimal volume = Convert.ToDecimal(row["Volume"]);
                        int newVol = 0;
                        // Volumes above 48 map to 0; otherwise volume/11 is rounded by
                        // Convert.ToInt32 (ties to even) and subtracted from 5. For example 0
                        // gives 5, 22 gives 5-2=3, and 48 gives 48/11≈4.36, which rounds to 4,
                        // giving 1.
                        if (volume > 48) newVol = 0;
                        else newVol = 5 - Convert.ToInt32(volume / 11);
                        // All per-row statements are joined into one string and sent as a single
                        // batch. Placeholder {0} is the WHERE key and {1}, {2} are the new values,
                        // so the argument order differs from the order in the text.
                        updatePPSSql += String.Format("UPDATE tabFuncClassToneVolume SET type='{1}', volume='{2}' WHERE funcClass ='{0}';",
                            SqlText(row["funcClass"]), SqlText(row["type"]), newVol);
                    }

                    // An empty source table builds no statements, so no query is sent.
                    if (!String.IsNullOrEmpty(updatePPSSql))
                    {
                        ppsDb.ExeNonQuery(updatePPSSql);
                    }
                }
            }
            catch (Exception e)
            {
                return false;
            }

            /// tabTextMessage
            sql = @"SELECT showMsgContentOn FROM tabFunctionsOnOff;";

            try
            {
                dt = u3dsDb.ExcDataTable(sql);
                if (dt != null)
                {
                    // The flag comes from tabFunctionsOnOff in the source but is stored in
                    // tabTextMessage in PPS, under a different column name.
                    updatePPSSql = String.Format("UPDATE tabTextMessage SET IsAutoShow='{0}';",
                        SqlText(dt.Rows[0]["showMsgContentOn"]));

                    ppsDb.ExeNonQuery(updatePPSSql);
                }
            }
            catch (Exception e)
            {
                return false;
            }

            /// tabBackLightModeSettings
            sql = @"SELECT Mode,BrightnessLevel FROM tabBackLightModeSetting;";

            try
            {
                dt = u3dsDb.ExcDataTable(sql);
                if (dt != null)
                {
                    // The source table name ends without "s" and the target with it, and
                    // BrightnessLevel is stored as BrightLevel.
                    updatePPSSql = String.Format("UPDATE tabBackLightModeSettings SET Mode='{0}',BrightLevel='{1}';",
                        SqlText(dt.Rows[0]["Mode"]),
                        SqlText(dt.Rows[0]["BrightnessLevel"]));

                    ppsDb.ExeNonQuery(updatePPSSql);
                }
            }
            catch (Exception e)
            {
                return false;
            }

            /// tabBackLightSettings
            sql = @"SELECT DefaultTime FROM tabBackLightSettings;";

            try
            {
                dt = u3dsDb.ExcDataTable(sql);
                if (dt != null)
                {
                    updatePPSSql = String.Format("UPDATE tabBackLightSettings SET  DefaultTime='{0}';",
                        SqlText(dt.Rows[0]["DefaultTime"]));

                    ppsDb.ExeNonQuery(updatePPSSql);
                }
            }
            catch (Exception e)
            {
                return false;
            }

            /// tabDateTimeSetting
            sql = @"SELECT date_format,hour_format FROM tabDateTimeSetting;";

            try
            {
                dt = u3dsDb.ExcDataTable(sql);
                if (dt != null)
                {
                    updatePPSSql = String.Format("UPDATE tabDateTimeSetting SET date_format='{0}',hour_format='{1}';",
                        SqlText(dt.Rows[0]["date_format"]),
                        SqlText(dt.Rows[0]["hour_format"]));

                    ppsDb.ExeNonQuery(updatePPSSql);
                }
            }
            catch (Exception e)
            {
                return false;
            }


            /// tabImageBoxSetting
            sql = @"SELECT HdphotoPercentForShow FROM tabImageBoxSetting;";

            try
            {
                dt = u3dsDb.ExcDataTable(sql);
                if (dt != null)
                {
                    // The value passes through ToString before conversion, so a non-numeric or
                    // empty text throws and the method returns false.
                    int newValue = Convert.ToInt32(dt.Rows[0]["HdphotoPercentForShow"].ToString());
                    // Percentages are snapped to three levels: 90 and up becomes 95, 80 to 89
                    // becomes 85, and anything lower becomes 70. For example 88 becomes 85.
                    if (newValue >= 90) newValue = 95;
                    else if (newValue >= 80) newValue = 85;
                    else newValue = 70;
                    // The target is tabImageMessage, not a table named like the source.
                    updatePPSSql = String.Format("UPDATE tabImageMessage SET HdphotoPercentForShow='{0}';", newValue);

                    ppsDb.ExeNonQuery(updatePPSSql);
                }
            }
            catch (Exception e)
            {
                return false;
            }

            /// tabVoiceMemoSetting
            sql = @"SELECT playOption FROM tabVoiceMemoSettings;";

            try
            {
                dt = u3dsDb.ExcDataTable(sql);
                if (dt != null)
                {
                    // The source table name is plural and the target singular.
                    updatePPSSql = String.Format("UPDATE tabVoiceMemoSetting SET playOption='{0}';",
                        SqlText(dt.Rows[0]["playOption"]));

                    ppsDb.ExeNonQuery(updatePPSSql);
                }
            }
            catch (Exception e)
            {
                return false;
            }

            /// tabOutRangeSetting
            sql = @"SELECT InOutRangeAlert FROM tabOutRangeSetting;";

            try
            {
                dt = u3dsDb.ExcDataTable(sql);
                if (dt != null)
                {
                    updatePPSSql = String.Format("UPDATE tabOutRangeSetting SET InOutRangeAlert='{0}';",
                        SqlText(dt.Rows[0]["InOutRangeAlert"]));

                    ppsDb.ExeNonQuery(updatePPSSql);
                }
            }
            catch (Exception e)
            {
                return false;
            }

            // Loaded once, outside any try block, so a failure while loading propagates to the
            // caller instead of returning false. The per-channel blocks below look up zones and
            // receiving modes in these lists.
            List<Zone> allZones = ppsDb.GetAllZone();
            List<ReceivingMode> allRecvModes = ppsDb.GetAllZoneRecevingModeLst();
            List<SingleConvCHKnob> allSingleChs = ppsDb.GetAllSingleConvCHKnob();
            List<AdvancedConvCHKnob> allAdvancedChs = ppsDb.GetAllAdvanceConventionalChs();
            List<P25TrunkingSystemKnob> allP25Chs = ppsDb.GetAllTrunkingSystemKnob();
            List<MultiChannelScan> allMutilChs = ppsDb.GetAllMultiChannelScan();
            List<AllBandScanCHKnob> allAllBandChs = ppsDb.GetAllAllBandScanList();

            /// tabFunctionOnOffOfChan
            #region tabFunctionOnOffOfChan
            sql = @"SELECT ChannelID,DelayPlayVoiceMsg FROM tabFunctionOnOffOfChan;";
            try
            {
                dt = u3dsDb.ExcDataTable(sql);
                if (dt != null)
                {
                    updatePPSSql = "";
                    foreach (DataRow row in dt.Rows)
                    {
                        // A channel id packs the zone number into the hundreds and the knob index
                        // into the last two digits.
                        int chID = Convert.ToInt32(row["ChannelID"]);
                        int chIndex = chID % 100;
                        // For example 305 gives chIndex 5 and chZone (305-5)/100 = 3.
                        int chZone = (chID - chIndex) / 100;
                        // Rows whose zone number has no PPS zone are skipped without error.
                        Zone zone = allZones.Find(z => z.ZoneNo == chZone);
                        if (zone != null)
                        {
                            // The knob is matched on the PPS zone's ID, not on its ZoneNo, and a
                            // missing receiving mode also skips the row.
                            ReceivingMode r = allRecvModes.Find(r1 => r1.ZoneID == zone.ID && r1.KnobIndex == chIndex);
                            if (r != null)
                            {
                                // The mode code selects the knob table. Codes 1 and 33 go to the
                                // single conventional table, 65 and 97 to the advanced
                                // conventional table, and 16 to the P25 trunking table. Any other
                                // code writes nothing for this row.
                                switch (r.CurrentMode)
                                {
                                    case 1:
                                    case 33:
                                        updatePPSSql += String.Format("UPDATE tabSingleConvChKnob SET VoiceBuffering='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                            SqlText(row["DelayPlayVoiceMsg"]), zone.ID, chIndex);
                                        break;
                                    case 65:
                                    case 97:
                                        updatePPSSql += String.Format("UPDATE tabAdvancedConvChKnob SET VoiceBuffering='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                            SqlText(row["DelayPlayVoiceMsg"]), zone.ID, chIndex);
                                        break;
                                    case 16:
                                        updatePPSSql += String.Format("UPDATE tabP25TrunkingSystemKnob SET VoiceBuffering='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                            SqlText(row["DelayPlayVoiceMsg"]), zone.ID, chIndex);
                                        break;
                                }
                            }
                        }
                    }

                    // Statements from all matched channels run as one batch; if no row matched,
                    // nothing is sent.
                    if (!String.IsNullOrEmpty(updatePPSSql))
                    {
                        ppsDb.ExeNonQuery(updatePPSSql);
                    }
                }
            }
            catch (Exception e)
            {
                return false;
            }
            #endregion

            /// tabAlertModeSetting
            #region tabAlertModeSetting
            sql = @"SELECT Ch_id,Mode FROM tabAlertModeSetting;";
            try
            {
                dt = u3dsDb.ExcDataTable(sql);
                if (dt != null)
                {
                    updatePPSSql = "";
                    foreach (DataRow row in dt.Rows)
                    {
                        // The source column here is Ch_id, but it is split into zone and knob the
                        // same way as ChannelID above.
                        int chID = Convert.ToInt32(row["Ch_id"]);
                        int chIndex = chID % 100;
                        int chZone = (chID - chIndex) / 100;
                        Zone zone = allZones.Find(z => z.ZoneNo == chZone);
                        if (zone != null)
                        {
                            ReceivingMode r = allRecvModes.Find(r1 => r1.ZoneID == zone.ID && r1.KnobIndex == chIndex);
                            if (r != null)
                            {
                                // Besides the three knob tables used above, this switch also
                                // covers scan knobs. Codes 4, 36 and 68 go to the multi-channel
                                // scan table, and 8 to the all-band scan table.
                                switch (r.CurrentMode)
                                {
                                    case 1:
                                    case 33:
                                        // The stored alert mode is the source Mode plus one, so 0
                                        // becomes 1. A non-numeric Mode throws and ends the method
                                        // with false.
                                        updatePPSSql += String.Format("UPDATE tabSingleConvChKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                            (Convert.ToInt32(row["Mode"]) + 1), zone.ID, chIndex);
                                        break;
                                    case 65:
                                    case 97:
                                        updatePPSSql += String.Format("UPDATE tabAdvancedConvChKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                            (Convert.ToInt32(row["Mode"]) + 1), zone.ID, chIndex);
                                        break;
                                    case 16:
                                        updatePPSSql += String.Format("UPDATE tabP25TrunkingSystemKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                            (Convert.ToInt32(row["Mode"]) + 1), zone.ID, chIndex);
                                        break;
                                    case 4:
                                    case 36:
                                    case 68:
                                        updatePPSSql += String.Format("UPDATE tabMultiChannelScan SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                            (Convert.ToInt32(row["Mode"]) + 1), zone.ID, chIndex);
                                        break;
                                    case 8:
                                        updatePPSSql += String.Format("UPDATE tabAllBandScanChKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                            (Convert.ToInt32(row["Mode"]) + 1), zone.ID, chIndex);
                                        break;
                                }
                            }
                        }
                    }

                    if (!String.IsNullOrEmpty(updatePPSSql))
                    {
                        ppsDb.ExeNonQuery(updatePPSSql);
                    }
                }
            }
            catch (Exception e)
            {
                return false;
            }
            #endregion

            #endregion

            // True is reached only after every step finished without an exception; skipped rows
            // and empty tables do not count as failures.
            return true;

        }

        /// <summary>
        /// Prepares a value for a single-quoted SQL literal by doubling each quote, so O'Neil
        /// becomes O''Neil. Null gives an empty string, and DBNull.Value also yields an empty
        /// string through its ToString.
        /// </summary>
        private static String SqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }
    }
}
