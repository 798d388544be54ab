/*
 * Copies device settings from a source database file into the target PPS database, one settings
 * table at a time. Each block reads rows from the source, builds UPDATE text with each value
 * passed through EscapeSql, and runs it on the target. A few values are converted on the way: tone
 * volume, HD photo percent and alert mode. Per-channel rows carry a combined channel number, which
 * is split into a zone number and a knob index and routed to the knob table that matches that
 * knob's receiving mode in the target. The first exception in any block ends the method with
 * false, and updates already run by earlier blocks stay in the target.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DataBase;
using Log;
using com.zennetra.socket;

using PelsaVan;
using PelsaVan.Business;
using PelsaVan.DataBase;
using PelsaVan.ZoneData;
using PelsaVan.U4Resource;
using PelsaVan.Programming;
namespace PelsaVan.Programming.version
{
    public partial class PPSU4ParamConverter_01P22 : PPSU4ParamConverterBase
    {
        /// <summary>
        /// Returns true only when every block below either ran its update or got a null table back;
        /// any exception returns false at once, so later settings are not copied.
        /// </summary>
        public override bool updateDataToPPS(string u3DbFile)
        {
            // Two repositories are used: db reads the file passed in, and dbPPS writes to
            // m_ppsDbFile. Nothing is ever written to the source.
            IU4PPSDataRepository db = new U4PPSDataRepository(u3DbFile);
            IU4PPSDataRepository dbPPS = new U4PPSDataRepository(m_ppsDbFile);//目标数据库
            string sqlStr = "";
            string sourceSql = "";
            sqlStr = "SELECT DutyStatus,DutyCycle,StartTimeHr,StartTimeMin,EndTimeHr,EndTimeMin,OffDutyRecord FROM tabDutySetting;";
            DataTable dtTmp = null;
            try
            {
                // The null check only guards a null table. A table with no rows still reaches
                // Rows[0], which throws, and the catch then returns false.
                dtTmp = db.ExcDataTable(sqlStr);
                if (dtTmp != null)
                {
                    // Only the first source row is read, and the UPDATE has no WHERE clause, so
                    // every row of the target table gets the same values. Source column DutyStatus
                    // lands in DefaultDutyStatus, and OffDutyRecord lands in OffDutyRecordFlag.
                    sourceSql = string.Format("UPDATE  tabDutyStatusSetting SET DefaultDutyStatus='{0}', DutyCycle='{1}',StartTimeHr='{2}',StartTimeMin='{3}',EndTimeHr='{4}',EndTimeMin='{5}',OffDutyRecordFlag='{6}';", EscapeSql(dtTmp.Rows[0]["DutyStatus"]), EscapeSql(dtTmp.Rows[0]["DutyCycle"]), EscapeSql(dtTmp.Rows[0]["StartTimeHr"]), EscapeSql(dtTmp.Rows[0]["StartTimeMin"]),
                        EscapeSql(dtTmp.Rows[0]["EndTimeHr"]), EscapeSql(dtTmp.Rows[0]["EndTimeMin"]), EscapeSql(dtTmp.Rows[0]["OffDutyRecord"]));

                    dbPPS.ExeNonQuery(sourceSql);
                }
            }
            catch (Exception ex) { return false; }

            sqlStr = "SELECT AutoKeyPadLock FROM tabKeypadLockSetting;";
            try
            {
                dtTmp = db.ExcDataTable(sqlStr);
                if (dtTmp != null)
                {
                    // The source column is spelled AutoKeyPadLock and the target column
                    // AutoKeypadLock. Only the first row is used.
                    sourceSql = string.Format("UPDATE tabKeypadLockSetting SET AutoKeypadLock='{0}';", EscapeSql(dtTmp.Rows[0]["AutoKeyPadLock"]));
                    dbPPS.ExeNonQuery(sourceSql);
                }
            }
            catch (Exception ex) { return false; }

            sqlStr = "SELECT funcClass,type,Volume FROM tabFuncClassToneVolume;";
            try
            {
                dtTmp = db.ExcDataTable(sqlStr);
                if (dtTmp != null)
                {
                    // sourceSql is reset so the statements from this loop build up into one batch,
                    // which is sent in a single ExeNonQuery call.
                    sourceSql = "";
                    foreach (DataRow dr in dtTmp.Rows)
                    {
                        decimal volume = Convert.ToDecimal(dr["Volume"]);
                        int dst = 0;
                        // Volumes above 48 map to level 0. Lower volumes are scaled into steps of
                        // 11 and then inverted, so a higher source volume gives a lower target
                        // number.
                        if (volume > 48)
                        {
                            dst = 0;
                        }
                        else
                        {
                            // Convert.ToInt32 on a decimal rounds to the nearest integer, not
                            // down. For example, 22 gives 22/11 = 2 and so 3; 38 gives 3.45, which
                            // rounds to 3, so 2; 48 gives 4.36, which rounds to 4, so 1; 0 gives
                            // 5.
                            dst = 5 - Convert.ToInt32(volume / 11);
                        }
                        // The placeholders are out of order on purpose: {0} is funcClass and goes
                        // into the WHERE clause, while {1} and {2} are the new values. dst is an
                        // int, so it needs no escaping.
                        sourceSql += String.Format("UPDATE tabFuncClassToneVolume SET type='{1}', volume='{2}' WHERE funcClass ='{0}';", EscapeSql(dr["funcClass"]), EscapeSql(dr["type"]), dst);
                    }
                    // An empty source table builds no statements, and then nothing is executed.
                    if (!string.IsNullOrEmpty(sourceSql))
                    {
                        dbPPS.ExeNonQuery(sourceSql);
                    }
                }
            }
            catch (Exception ex) { return false; }

            //是否设置为短消息自动弹出显示
            sqlStr = "SELECT showMsgContentOn FROM tabFunctionsOnOff;";
            try
            {
                dtTmp = db.ExcDataTable(sqlStr);
                if (dtTmp != null)
                {
                    // The value is read from tabFunctionsOnOff but written to a different target
                    // table, tabTextMessage, as IsAutoShow.
                    sourceSql = string.Format("UPDATE tabTextMessage SET IsAutoShow='{0}';", EscapeSql(dtTmp.Rows[0]["showMsgContentOn"]));
                    dbPPS.ExeNonQuery(sourceSql);
                }
            }
            catch (Exception ex) { return false; }

            //背光模式设置 Mode BrightnessLevel
            sqlStr = "SELECT Mode,BrightnessLevel FROM tabBackLightModeSetting;";//背光模式
            try
            {
                dtTmp = db.ExcDataTable(sqlStr);
                if (dtTmp != null)
                {
                    // The target table name ends in Settings, and BrightnessLevel is written to
                    // the column BrightLevel.
                    sourceSql = string.Format("UPDATE tabBackLightModeSettings SET Mode='{0}',BrightLevel='{1}';", EscapeSql(dtTmp.Rows[0]["Mode"]), EscapeSql(dtTmp.Rows[0]["BrightnessLevel"]));
                    dbPPS.ExeNonQuery(sourceSql);
                }
            }
            catch (Exception ex) { return false; }

            sqlStr = "SELECT DefaultTime FROM tabBackLightSettings;";//背光时间
            try
            {
                dtTmp = db.ExcDataTable(sqlStr);
                if (dtTmp != null)
                {
                    // Only the first source row's DefaultTime is read, and it is written to every
                    // row of the target table.
                    sourceSql = string.Format("UPDATE tabBackLightSettings SET  DefaultTime='{0}';", EscapeSql(dtTmp.Rows[0]["DefaultTime"]));
                    dbPPS.ExeNonQuery(sourceSql);
                }
            }
            catch (Exception ex) { return false; }

            //date_format,hour_format
            sqlStr = "SELECT date_format,hour_format FROM tabDateTimeSetting;";//sat/fri 12/24小时
            try
            {
                dtTmp = db.ExcDataTable(sqlStr);
                if (dtTmp != null)
                {
                    // Both format columns keep their names and are copied as text without any
                    // conversion.
                    sourceSql = string.Format("UPDATE tabDateTimeSetting SET date_format='{0}',hour_format='{1}';", EscapeSql(dtTmp.Rows[0]["date_format"]), EscapeSql(dtTmp.Rows[0]["hour_format"]));
                    dbPPS.ExeNonQuery(sourceSql);
                }
            }
            catch (Exception ex) { return false; }
            //HDphoto%
            sqlStr = "SELECT HdphotoPercentForShow FROM tabImageBoxSetting;";
            try
            {
                dtTmp = db.ExcDataTable(sqlStr);
                if (dtTmp != null)
                {
                    // The value goes through ToString and then int parsing. A DBNull or
                    // non-numeric value makes the parse throw, and the method then returns false.
                    int hdPhotoVal = Convert.ToInt32(dtTmp.Rows[0]["HdphotoPercentForShow"].ToString());
                    // The percent is snapped to one of three levels: 90 or more becomes 95, 80 to
                    // 89 becomes 85, and anything lower becomes 70. For example, 82 becomes 85 and
                    // 50 becomes 70.
                    if (hdPhotoVal >= 90)
                    {
                        hdPhotoVal = 95;
                    }
                    else if (hdPhotoVal >= 80)
                    {
                        hdPhotoVal = 85;

                    }
                    else
                    {
                        hdPhotoVal = 70;
                    }
                    // hdPhotoVal is always one of the three ints above, so it is formatted without
                    // EscapeSql.
                    sourceSql = string.Format("UPDATE tabImageMessage SET HdphotoPercentForShow='{0}';", hdPhotoVal);
                    dbPPS.ExeNonQuery(sourceSql);
                }
            }
            catch (Exception ex) { return false; }
            //语音备忘录播放选项
            sqlStr = "SELECT playOption FROM tabVoiceMemoSettings;";
            try
            {
                dtTmp = db.ExcDataTable(sqlStr);
                if (dtTmp != null)
                {
                    // The source table is tabVoiceMemoSettings and the target table is
                    // tabVoiceMemoSetting.
                    sourceSql = string.Format("UPDATE tabVoiceMemoSetting SET playOption='{0}';", EscapeSql(dtTmp.Rows[0]["playOption"]));
                    dbPPS.ExeNonQuery(sourceSql);
                }
            }
            catch (Exception ex) { return false; }

            sqlStr = "SELECT InOutRangeAlert FROM tabOutRangeSetting;";
            try
            {
                dtTmp = db.ExcDataTable(sqlStr);
                if (dtTmp != null)
                {
                    // Only the first row's InOutRangeAlert is read, and it is written to every row
                    // of the target table.
                    sourceSql = string.Format("UPDATE tabOutRangeSetting SET InOutRangeAlert='{0}';", EscapeSql(dtTmp.Rows[0]["InOutRangeAlert"]));
                    dbPPS.ExeNonQuery(sourceSql);
                }
            }
            catch (Exception ex) { return false; }
            //zone list
            List<Zone> targetZoneLst = dbPPS.GetAllZone();//区域列表
            List<ReceivingMode> lstZoneRecvMode = dbPPS.GetAllZoneRecevingModeLst();//目标区域的接收模式信息
            List<SingleConvCHKnob> targetSingleConvKnobs = dbPPS.GetAllSingleConvCHKnob();
            List<AdvancedConvCHKnob> targetAdvConvKnobs = dbPPS.GetAllAdvanceConventionalChs();//目标数字常规信道旋钮选择
            List<P25TrunkingSystemKnob> targetTrukKnobs = dbPPS.GetAllTrunkingSystemKnob();//目标集群Ch旋钮列表
            List<MultiChannelScan> targetMultiScanKnobs = dbPPS.GetAllMultiChannelScan();//目标多选扫描信道组信道号列表
            List<AllBandScanCHKnob> targetAllBandScanKnobs = dbPPS.GetAllAllBandScanList();//目标全波段扫描信道组旋钮列表
            sqlStr = "SELECT ChannelID,DelayPlayVoiceMsg FROM tabFunctionOnOffOfChan;";//语音延时播放
            try
            {
                dtTmp = db.ExcDataTable(sqlStr);
                if (dtTmp != null)
                {
                    sourceSql = "";
                    foreach (DataRow dr in dtTmp.Rows)
                    {
                        Zone zone = null;
                        int kIndex;
                        // The channel number holds both parts as zone * 100 + knob. For example,
                        // 1203 gives kIndex 3 and zoneNo 12. Knob indexes are therefore limited to
                        // 0 to 99.
                        int zoneNo = Convert.ToInt32(dr["ChannelID"]);
                        kIndex = zoneNo % 100;
                        zoneNo = (zoneNo - kIndex) / 100;
                        // Find returns the first zone with a matching ZoneNo, or null. Source
                        // channels whose zone is not in the target are skipped without an error.
                        zone = targetZoneLst.Find(z => z.ZoneNo == zoneNo);
                        if (zone != null)
                        {
                            //区域下接收模式的信道信息
                            ReceivingMode currentMode = lstZoneRecvMode.Find(r => r.ZoneID == zone.ID && r.KnobIndex == kIndex);
                            // The mode is matched on the target zone's ID, not on its number,
                            // together with the knob index. A knob with no receiving-mode row is
                            // skipped.
                            if (currentMode != null)
                            {
                                // The knob's current mode decides which knob table gets
                                // VoiceBuffering. Only the mode codes listed in the cases are
                                // handled, and any other mode is left out without an error.
                                switch (currentMode.CurrentMode)
                                {
                                    case 1://ConvSingleFreqCh
                                        // zone.ID and kIndex are numbers taken from the target
                                        // lists and are formatted directly. Only the
                                        // DelayPlayVoiceMsg value from the source is escaped.
                                        sourceSql += string.Format("UPDATE tabSingleConvChKnob SET VoiceBuffering='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", EscapeSql(dr["DelayPlayVoiceMsg"]), zone.ID, kIndex);
                                        break;
                                    case 33://ConvSingleFreqChFix
                                        sourceSql += string.Format("UPDATE tabSingleConvChKnob SET VoiceBuffering='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", EscapeSql(dr["DelayPlayVoiceMsg"]), zone.ID, kIndex);
                                        break;
                                    case 65://ConvDigitalZone
                                        sourceSql += string.Format("UPDATE tabAdvancedConvChKnob SET VoiceBuffering='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", EscapeSql(dr["DelayPlayVoiceMsg"]), zone.ID, kIndex);
                                        break;
                                    case 97://ConvDigitalZoneFix
                                        sourceSql += string.Format("UPDATE tabAdvancedConvChKnob SET VoiceBuffering='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", EscapeSql(dr["DelayPlayVoiceMsg"]), zone.ID, kIndex);
                                        break;
                                    case 16://ConvTrunkingZone
                                        sourceSql += string.Format("UPDATE tabP25TrunkingSystemKnob SET VoiceBuffering='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", EscapeSql(dr["DelayPlayVoiceMsg"]), zone.ID, kIndex);
                                        break;
                                    default:
                                        break;
                                }
                            }

                        }
                    }
                    // All per-channel updates from this block run as one batch, and only when at
                    // least one row matched.
                    if (!string.IsNullOrEmpty(sourceSql))
                    {
                        dbPPS.ExeNonQuery(sourceSql);
                    }
                }
            }
            catch (Exception ex) { return false; }

            sqlStr = "SELECT Ch_id,Mode FROM tabAlertModeSetting;";
            try
            {
                dtTmp = db.ExcDataTable(sqlStr);
                if (dtTmp != null)
                {
                    sourceSql = "";
                    foreach (DataRow dr in dtTmp.Rows)
                    {
                        Zone zone = null;
                        int kIndex;
                        // Ch_id uses the same zone * 100 + knob encoding as ChannelID above.
                        int zoneNo = Convert.ToInt32(dr["Ch_id"]);
                        kIndex = zoneNo % 100;
                        zoneNo = (zoneNo - kIndex) / 100;
                        zone = targetZoneLst.Find(z => z.ZoneNo == zoneNo);
                        if (zone != null)
                        {
                            ReceivingMode currentMode = lstZoneRecvMode.Find(r => r.ZoneID == zone.ID && r.KnobIndex == kIndex);
                            if (currentMode != null)
                            {
                                // This switch handles the same modes as the voice-buffering block,
                                // and also sends the multi-channel scan and full-band scan modes
                                // to their own tables.
                                switch (currentMode.CurrentMode)
                                {
                                    case 1://ConvSingleFreqCh
                                        // The source Mode is shifted up by one, so 0 becomes 1 and
                                        // 2 becomes 3. A Mode that is DBNull or not numeric
                                        // throws, and the method returns false.
                                        sourceSql += string.Format("UPDATE tabSingleConvChKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", Convert.ToInt32(dr["Mode"]) + 1, zone.ID, kIndex);
                                        break;
                                    case 33://ConvSingleFreqChFix
                                        sourceSql += string.Format("UPDATE tabSingleConvChKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", Convert.ToInt32(dr["Mode"]) + 1, zone.ID, kIndex);
                                        break;
                                    case 65://ConvDigitalZone
                                        sourceSql += string.Format("UPDATE tabAdvancedConvChKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", Convert.ToInt32(dr["Mode"]) + 1, zone.ID, kIndex);
                                        break;
                                    case 97://ConvDigitalZoneFix
                                        sourceSql += string.Format("UPDATE tabAdvancedConvChKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", Convert.ToInt32(dr["Mode"]) + 1, zone.ID, kIndex);
                                        break;
                                    case 16://ConvTrunkingZone
                                        sourceSql += string.Format("UPDATE tabP25TrunkingSystemKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", Convert.ToInt32(dr["Mode"]) + 1, zone.ID, kIndex);
                                        break;
                                    // All three scan modes write to tabMultiChannelScan.
                                    case 4://ConvMultChScan
                                    case 36://ConvMultChScanSqLOff
                                    case 68://ConvMultChScanFix
                                        sourceSql += string.Format("UPDATE tabMultiChannelScan SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", Convert.ToInt32(dr["Mode"]) + 1, zone.ID, kIndex);
                                        break;
                                    case 8://ConvFullFreqScan
                                        // Full-band scan knobs keep their alert mode in their own
                                        // table, keyed by zone ID and knob index like the other
                                        // knob tables.
                                        sourceSql += string.Format("UPDATE tabAllBandScanChKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", Convert.ToInt32(dr["Mode"]) + 1, zone.ID, kIndex);
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(sourceSql))
                    {
                        dbPPS.ExeNonQuery(sourceSql);
                    }
                }
            }
            catch (Exception ex) { return false; }
            // Reached only after all blocks have finished without throwing.
            return true;
        }

        private static string EscapeSql(object value)
        {
            // Convert.ToString turns null or DBNull into an empty string. Doubling each single
            // quote keeps the value inside the quoted SQL literal that the callers wrap around it.
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
