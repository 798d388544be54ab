/*
 * Copies customer settings from a source settings database file into the target database held in
 * m_ppsDbFile. It does this through a chain of independent read-then-update steps, each wrapped in
 * its own try/catch that ends the whole run with false. Most steps read one row of a source table
 * and overwrite the matching columns on every row of a target table. Some steps transform the
 * values on the way: tone volumes are bucketed into levels, image percentages are snapped to fixed
 * values, and alert modes are shifted by one. The last two steps resolve per-channel rows to a
 * zone and knob, then choose the target knob table from that knob's receiving mode.
 */
namespace PelsaVan.Programming.version
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using NLog;
    using System.Windows.Forms;
    using PPSLog;
    using PelsaVan.Business;
    using PelsaVan.FactorySetting;
    using PelsaVan.ZoneData;
    using PelsaVan;

    /// <summary>
    /// PPSU4参数转换器 支持 u3客户化参数1.16
    /// </summary>
    public partial class PPSU4ParamConverter_01P16 : PPSU4ParamConverterBase
    {
        #region 参数更新
        /// <summary>
        /// Runs every step in a fixed order and returns true only if all of them finish. If a step
        /// fails, the method returns false at once and skips the remaining steps; updates already
        /// issued by earlier steps are not undone here.
        /// </summary>
        public override bool updateDataToPPS(string u3DbFile)
        {
            // Both repositories are built from file paths: the source from the u3DbFile argument
            // and the target from the converter's m_ppsDbFile field.
            U4PPSDataRepository sourceDataRep = new U4PPSDataRepository(u3DbFile);
            U4PPSDataRepository targetDataRep = new U4PPSDataRepository(m_ppsDbFile);

            string sql = "";
            string updateSql = "";

            sql = "SELECT DutyStatus,DutyCycle,StartTimeHr,StartTimeMin,EndTimeHr,EndTimeMin,OffDutyRecord FROM tabDutySetting;";

            DataTable tabDutySetting = null;
            try
            {
                // ExcDataTable's result is null-checked before use, and a null result skips this
                // step without failing. The same DataTable variable is reused by every later step.
                tabDutySetting = sourceDataRep.ExcDataTable(sql);
                if (tabDutySetting != null)
                {
                    // Only Rows[0] of the source is read. The UPDATE has no WHERE clause, so every
                    // row of tabDutyStatusSetting gets these values. A source table with no rows
                    // makes Rows[0] throw, and the catch below turns that into false.
                    updateSql = string.Format("UPDATE  tabDutyStatusSetting SET DefaultDutyStatus='{0}', DutyCycle='{1}',StartTimeHr='{2}',StartTimeMin='{3}',EndTimeHr='{4}',EndTimeMin='{5}',OffDutyRecordFlag='{6}';",
                        SqlText(tabDutySetting.Rows[0]["DutyStatus"]),
                        SqlText(tabDutySetting.Rows[0]["DutyCycle"]),
                        SqlText(tabDutySetting.Rows[0]["StartTimeHr"]),
                        SqlText(tabDutySetting.Rows[0]["StartTimeMin"]),
                        SqlText(tabDutySetting.Rows[0]["EndTimeHr"]),
                        SqlText(tabDutySetting.Rows[0]["EndTimeMin"]),
                        SqlText(tabDutySetting.Rows[0]["OffDutyRecord"]));

                    targetDataRep.ExeNonQuery(updateSql);
                }
            }
            catch (Exception ex)
            {
                // Any exception here ends the conversion, so none of the later settings are
                // copied.
                return false;
            }


            sql = "SELECT AutoKeyPadLock FROM tabKeypadLockSetting;";

            try
            {
                tabDutySetting = sourceDataRep.ExcDataTable(sql);
                if (tabDutySetting != null)
                {
                    updateSql = string.Format("UPDATE tabKeypadLockSetting SET AutoKeypadLock='{0}';",
                        SqlText(tabDutySetting.Rows[0]["AutoKeyPadLock"]));

                    targetDataRep.ExeNonQuery(updateSql);
                }
            }
            catch (Exception ex)
            {
                return false;
            }


            sql = "SELECT funcClass,type,Volume FROM tabFuncClassToneVolume;";

            try
            {
                tabDutySetting = sourceDataRep.ExcDataTable(sql);
                if (tabDutySetting != null)
                {
                    // Per-row UPDATE statements are concatenated into this one string and sent in
                    // a single ExeNonQuery call after the loop.
                    updateSql = "";
                    int updateType = 0;
                    foreach (DataRow dr in tabDutySetting.Rows)
                    {
                        // Convert.ToDecimal throws on a non-numeric or DBNull volume, which fails
                        // this step and the whole method.
                        decimal volume = Convert.ToDecimal(dr["Volume"]);
                        updateType = 0;
                        // Volumes above 48 all map to level 0.
                        if (volume > 48)
                        {
                            updateType = 0; //小
                        }
                        else
                        {
                            // Convert.ToInt32 rounds the quotient to the nearest integer, with
                            // halves going to the even one. For example, volume 33 gives 33/11=3,
                            // so the level is 2. Volume 0 gives 5. Volume 48 gives 4.36, which
                            // rounds to 4, so the level is 1. Volume 16.5 gives 1.5, which rounds
                            // to 2, so the level is 3.
                            updateType = 5 - Convert.ToInt32(volume / 11);
                        }
                        // Placeholder order differs from argument order. {0} is funcClass in the
                        // WHERE clause, {1} copies the source type, and {2} writes the computed
                        // level into the volume column, not the source Volume.
                        updateSql += string.Format("UPDATE tabFuncClassToneVolume SET type='{1}', volume='{2}' WHERE funcClass ='{0}';",
                        SqlText(dr["funcClass"]),
                        SqlText(dr["type"]), 
                        updateType );
                    }

                    // When the source table has no rows, the string stays empty and no statement
                    // is sent.
                    if (!string.IsNullOrEmpty(updateSql))
                    {
                        targetDataRep.ExeNonQuery(updateSql);
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            sql = "SELECT showMsgContentOn FROM tabFunctionsOnOff;";

            try
            {
                tabDutySetting = sourceDataRep.ExcDataTable(sql);
                if (tabDutySetting != null)
                {
                    // The source flag showMsgContentOn is written to IsAutoShow in a different
                    // target table, tabTextMessage.
                    updateSql = string.Format("UPDATE tabTextMessage SET IsAutoShow='{0}';",
                        SqlText(tabDutySetting.Rows[0]["showMsgContentOn"]));

                    targetDataRep.ExeNonQuery(updateSql);
                }
            }
            catch (Exception ex)
            {
                return false;
            }


            sql = "SELECT Mode,BrightnessLevel FROM tabBackLightModeSetting;";

            try
            {
                tabDutySetting = sourceDataRep.ExcDataTable(sql);
                if (tabDutySetting != null)
                {
                    // Source BrightnessLevel is written to the target column BrightLevel, and the
                    // target table name ends in Settings, unlike the source table.
                    updateSql = string.Format("UPDATE tabBackLightModeSettings SET Mode='{0}',BrightLevel='{1}';",
                        SqlText(tabDutySetting.Rows[0]["Mode"]),
                        SqlText(tabDutySetting.Rows[0]["BrightnessLevel"]));

                    targetDataRep.ExeNonQuery(updateSql);
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            sql = "SELECT DefaultTime FROM tabBackLightSettings;";

            try
            {
                tabDutySetting = sourceDataRep.ExcDataTable(sql);
                if (tabDutySetting != null)
                {
                    updateSql = string.Format("UPDATE tabBackLightSettings SET  DefaultTime='{0}';",
                        SqlText(tabDutySetting.Rows[0]["DefaultTime"]));

                    targetDataRep.ExeNonQuery(updateSql);
                }
            }
            catch (Exception ex)
            {
                return false;
            }


            sql = "SELECT date_format,hour_format FROM tabDateTimeSetting;";

            try
            {
                tabDutySetting = sourceDataRep.ExcDataTable(sql);
                if (tabDutySetting != null)
                {
                    updateSql = string.Format("UPDATE tabDateTimeSetting SET date_format='{0}',hour_format='{1}';",
                        SqlText(tabDutySetting.Rows[0]["date_format"]),
                        SqlText(tabDutySetting.Rows[0]["hour_format"]));

                    targetDataRep.ExeNonQuery(updateSql);
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            sql = "SELECT HdphotoPercentForShow FROM tabImageBoxSetting;";

            try
            {
                tabDutySetting = sourceDataRep.ExcDataTable(sql);
                if (tabDutySetting != null)
                {
                    // The value goes through ToString and is then parsed. A non-integer text
                    // throws and fails the step.
                    int imagePercent = Convert.ToInt32(tabDutySetting.Rows[0]["HdphotoPercentForShow"].ToString());
                    // The percentage is snapped to one of three values. For example, 92 becomes
                    // 95, 80 becomes 85, and 79 becomes 70. Anything below 80, including
                    // negatives, becomes 70.
                    if (imagePercent >= 90)
                    {
                        imagePercent = 95;
                    }
                    else if (imagePercent >= 80)
                    {
                        imagePercent = 85;
                    }
                    else
                    {
                        imagePercent = 70;
                    }

                    // Source table tabImageBoxSetting feeds target table tabImageMessage. The
                    // snapped integer is written directly, without going through SqlText.
                    updateSql = string.Format("UPDATE tabImageMessage SET HdphotoPercentForShow='{0}';",
                        imagePercent);

                    targetDataRep.ExeNonQuery(updateSql);
                }
            }
            catch (Exception ex)
            {
                return false;
            }


            sql = "SELECT playOption FROM tabVoiceMemoSettings;";

            try
            {
                tabDutySetting = sourceDataRep.ExcDataTable(sql);
                if (tabDutySetting != null)
                {
                    // Source table tabVoiceMemoSettings feeds a target table named
                    // tabVoiceMemoSetting, without the trailing s.
                    updateSql = string.Format("UPDATE tabVoiceMemoSetting SET playOption='{0}';",
                        SqlText(tabDutySetting.Rows[0]["playOption"]));

                    targetDataRep.ExeNonQuery(updateSql);
                }
            }
            catch (Exception ex)
            {
                return false;
            }


            sql = "SELECT InOutRangeAlert FROM tabOutRangeSetting;";

            try
            {
                tabDutySetting = sourceDataRep.ExcDataTable(sql);
                if (tabDutySetting != null)
                {
                    updateSql = string.Format("UPDATE tabOutRangeSetting SET InOutRangeAlert='{0}';",
                        SqlText(tabDutySetting.Rows[0]["InOutRangeAlert"]));

                    targetDataRep.ExeNonQuery(updateSql);
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            // These target lists are loaded once, outside any try block, so an exception here goes
            // to the caller instead of producing false. The per-channel steps below resolve
            // channels against ppsZones and ppsZoneReceving.
            List<Zone> ppsZones = targetDataRep.GetAllZone();
            List<ReceivingMode> ppsZoneReceving = targetDataRep.GetAllZoneRecevingModeLst();
            List<SingleConvCHKnob> ppsSinConvCh = targetDataRep.GetAllSingleConvCHKnob();
            List<AdvancedConvCHKnob> ppsAdvConvCh = targetDataRep.GetAllAdvanceConventionalChs();
            List<P25TrunkingSystemKnob> ppsTrunkCh = targetDataRep.GetAllTrunkingSystemKnob();
            List<MultiChannelScan> ppsMultiCh = targetDataRep.GetAllMultiChannelScan();
            List<AllBandScanCHKnob> ppsAllBandCh = targetDataRep.GetAllAllBandScanList();

            sql = "SELECT ChannelID,DelayPlayVoiceMsg FROM tabFunctionOnOffOfChan;";

            try
            {
                tabDutySetting = sourceDataRep.ExcDataTable(sql);
                if (tabDutySetting != null)
                {
                    updateSql = "";

                    foreach (DataRow dr in tabDutySetting.Rows)
                    {
                        // A channel ID packs the zone number in the hundreds and the knob index in
                        // the last two digits. For example, 1203 gives knob 3 in zone 12.
                        int kNo = Convert.ToInt32(dr["ChannelID"]);
                        
                        int selKeyNo = kNo % 100;
                        int selZoneNo = (kNo - selKeyNo) / 100;
                        // A channel whose zone number has no matching target zone is skipped
                        // silently. So is one with no receiving-mode entry for that zone ID and
                        // knob.
                        Zone selZone = ppsZones.Find(z => z.ZoneNo == selZoneNo);
                        if (selZone != null)
                        {
                            ReceivingMode chMode = ppsZoneReceving.Find(r => r.ZoneID == selZone.ID && r.KnobIndex == selKeyNo);
                            if (chMode != null)
                            { 
                                // The knob's current mode picks which knob table holds the
                                // VoiceBuffering column. 0x01 and 0x21 go to single conventional,
                                // 0x41 and 0x61 to advanced conventional, and 0x10 to trunking.
                                // Any other mode, including the scan modes handled in the alert
                                // step, leaves the channel unchanged.
                                switch (chMode.CurrentMode)
                                {
                                case 0x01:
                                case 0x21:
                                    // WHERE uses the target zone's ID, not its zone number,
                                    // together with the decoded knob index.
                                    updateSql += string.Format("UPDATE tabSingleConvChKnob SET VoiceBuffering='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                                SqlText(dr["DelayPlayVoiceMsg"]),
                                                selZone.ID, selKeyNo);
                                    break;
                                case 0x41:
                                case 0x61:
                                    updateSql += string.Format("UPDATE tabAdvancedConvChKnob SET VoiceBuffering='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                                SqlText(dr["DelayPlayVoiceMsg"]),
                                                selZone.ID, selKeyNo);
                                    break;
                                case 0x10:
                                    updateSql += string.Format("UPDATE tabP25TrunkingSystemKnob SET VoiceBuffering='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                                SqlText(dr["DelayPlayVoiceMsg"]),
                                                selZone.ID, selKeyNo);
                                    break;
                                }
                            }
                        }
                    }

                    // If no channel resolved to a handled mode, nothing is executed.
                    if (!string.IsNullOrEmpty(updateSql))
                    {
                        targetDataRep.ExeNonQuery(updateSql);
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }


            sql = "SELECT Ch_id,Mode FROM tabAlertModeSetting;";

            try
            {
                tabDutySetting = sourceDataRep.ExcDataTable(sql);
                if (tabDutySetting != null)
                {
                    updateSql = "";

                    foreach (DataRow dr in tabDutySetting.Rows)
                    {
                        // Ch_id is decoded the same way as ChannelID above: zone number times 100
                        // plus knob index.
                        int kNo = Convert.ToInt32(dr["Ch_id"]);

                        int selKeyNo = kNo % 100;
                        int selZoneNo = (kNo - selKeyNo) / 100;
                        Zone selZone = ppsZones.Find(z => z.ZoneNo == selZoneNo);
                        if (selZone != null)
                        {
                            ReceivingMode chMode = ppsZoneReceving.Find(r => r.ZoneID == selZone.ID && r.KnobIndex == selKeyNo);
                            if (chMode != null)
                            {
                                // This switch adds scan modes beyond those handled for voice
                                // buffering. 0x04, 0x24 and 0x44 update tabMultiChannelScan, and
                                // 0x08 updates tabAllBandScanChKnob.
                                switch (chMode.CurrentMode)
                                {
                                    case 0x01:
                                    case 0x21:
                                        // The target alert mode is the source Mode plus one, so
                                        // source 0 is stored as 1. A non-numeric Mode throws and
                                        // fails the step.
                                        updateSql += string.Format("UPDATE tabSingleConvChKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                                    Convert.ToInt32(dr["Mode"])+1,
                                                    selZone.ID, selKeyNo);
                                        break;
                                    case 0x41:
                                    case 0x61:
                                        updateSql += string.Format("UPDATE tabAdvancedConvChKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                                    Convert.ToInt32(dr["Mode"]) + 1,
                                                    selZone.ID, selKeyNo);
                                        break;
                                    case 0x10:
                                        updateSql += string.Format("UPDATE tabP25TrunkingSystemKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                                    Convert.ToInt32(dr["Mode"]) + 1,
                                                    selZone.ID, selKeyNo);
                                        break;
                                    case 0x04:
                                    case 0x24:
                                    case 0x44:
                                        updateSql += string.Format("UPDATE tabMultiChannelScan SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                                    Convert.ToInt32(dr["Mode"]) + 1,
                                                    selZone.ID, selKeyNo);
                                        break;
                                    case 0x08:
                                        updateSql += string.Format("UPDATE tabAllBandScanChKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                                    Convert.ToInt32(dr["Mode"]) + 1,
                                                    selZone.ID, selKeyNo);
                                        break;
                                }
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(updateSql))
                    {
                        targetDataRep.ExeNonQuery(updateSql);
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            // Reached only when every step above has either completed or been skipped because its
            // source table came back null.
            return true;   
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(object value)
        {
            // A null value becomes an empty string, so the surrounding quotes in the statement
            // produce ''. DBNull is not null and goes through ToString instead.
            if (value == null)
            {
                return "";
            }
            // Each single quote is doubled, so a value such as O'Neil is written as O''Neil and
            // stays inside the quoted SQL literal.
            return value.ToString().Replace("'", "''");
        }

        #endregion
    }
}
