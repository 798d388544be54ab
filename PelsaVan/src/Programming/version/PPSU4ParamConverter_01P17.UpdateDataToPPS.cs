/*
 * Copies radio settings from a source SQLite database, opened from the path passed in, into the
 * PPS database named by m_ppsDbFile. Each setting group runs the same steps: read a table from the
 * source with ExcDataTable, build UPDATE text with values escaped by SqlText, and run it on the
 * target with ExeNonQuery. Per-channel groups split each source channel id into a zone number and
 * a knob index. They use the target's zone and receiving-mode lists to pick which knob table gets
 * the row. Groups run in a fixed order, and the first exception ends the method with false, while
 * earlier groups stay written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PelsaVan.Business;
using PelsaVan.SQLiteDB;
using PelsaVan.ZoneData;

namespace PelsaVan.Programming.version
{
    public partial class PPSU4ParamConverter_01P17 : PPSU4ParamConverterBase
    {
        /// <summary>
        /// Returns true only when every group finishes without an exception. Each group calls
        /// ExeNonQuery on its own, so a false result can follow partial writes to the target.
        /// </summary>
        public override bool updateDataToPPS(string u3DbFile)
        {
            // The first repository is only read from and the second is only written to, apart from
            // the list loads further down that also read from the target.
            U4PPSDataRepository repositryU3 = new U4PPSDataRepository(u3DbFile);
            U4PPSDataRepository repositryPPS = new U4PPSDataRepository(m_ppsDbFile);
            // Both strings are reused by every group below; each group assigns or resets them
            // before use.
            string sqlCode = "";
            string comandTxt = "";
            //主界面设置
            #region 主界面设置
            sqlCode = "SELECT DutyStatus,DutyCycle,StartTimeHr,StartTimeMin,EndTimeHr,EndTimeMin,OffDutyRecord FROM tabDutySetting;";
            // Holds each group's query result in turn, not only the duty settings.
            DataTable dtKeypadLockSetting = null;
            try
            {
                // Only Rows[0] of the source is used; an empty result makes Rows[0] throw, which
                // is caught and returns false.
                dtKeypadLockSetting = repositryU3.ExcDataTable(sqlCode);
                if (dtKeypadLockSetting != null)
                {
                    // The UPDATE has no WHERE clause, so it sets every row of the target table.
                    // Several columns change names on the way, e.g. DutyStatus becomes
                    // DefaultDutyStatus and OffDutyRecord becomes OffDutyRecordFlag.
                    comandTxt = string.Format("UPDATE  tabDutyStatusSetting SET DefaultDutyStatus='{0}', DutyCycle='{1}',StartTimeHr='{2}',StartTimeMin='{3}',EndTimeHr='{4}',EndTimeMin='{5}',OffDutyRecordFlag='{6}';",
                   SqlText(dtKeypadLockSetting.Rows[0]["DutyStatus"]), SqlText(dtKeypadLockSetting.Rows[0]["DutyCycle"]), SqlText(dtKeypadLockSetting.Rows[0]["StartTimeHr"]), SqlText(dtKeypadLockSetting.Rows[0]["StartTimeMin"]), SqlText(dtKeypadLockSetting.Rows[0]["EndTimeHr"]), SqlText(dtKeypadLockSetting.Rows[0]["EndTimeMin"]), SqlText(dtKeypadLockSetting.Rows[0]["OffDutyRecord"]));
                    repositryPPS.ExeNonQuery(comandTxt);
                }
            }
            catch (Exception ex)
            {
                // The exception is discarded; the caller only sees false and cannot tell which
                // group failed.
                return false;
            }

            //键盘锁
            sqlCode = "SELECT AutoKeyPadLock FROM tabKeypadLockSetting;";
            try
            {
                dtKeypadLockSetting = repositryU3.ExcDataTable(sqlCode);
                if (dtKeypadLockSetting != null)
                {
                    // The source column AutoKeyPadLock is written to the target column
                    // AutoKeypadLock.
                    comandTxt = string.Format("UPDATE tabKeypadLockSetting SET AutoKeypadLock='{0}';",
                    SqlText(dtKeypadLockSetting.Rows[0]["AutoKeyPadLock"]));
                    repositryPPS.ExeNonQuery(comandTxt);
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            //功能音量 tabFuncClassToneVolume
            sqlCode = "SELECT funcClass,type,Volume FROM tabFuncClassToneVolume;";
            try
            {
                dtKeypadLockSetting = repositryU3.ExcDataTable(sqlCode);
                if (dtKeypadLockSetting != null)
                {
                    // Reset so the batch holds only this group's statements, one per source row.
                    comandTxt = "";
                    foreach (DataRow dr in dtKeypadLockSetting.Rows)
                    {
                        // A null Volume makes Convert.ToDecimal throw, which ends the method with
                        // false.
                        decimal volum = Convert.ToDecimal(dr["Volume"]);
                        int level = 0;
                        // Volumes above 48 map to level 0. Otherwise the level is 5 minus
                        // volume/11, rounded to the nearest integer with ties to even: 0 gives 5,
                        // 22 gives 3, 44 gives 1, 48 gives 5-4=1, and 5.5 gives 5-0=5. A negative
                        // volume yields a level above 5.
                        if (volum > 48)
                        {

                            level = 0;
                        }
                        else
                        {
                            level = 5 - Convert.ToInt32(volum / 11);
                        }
                        // Placeholder {0} is funcClass, used only in the WHERE clause. The
                        // computed level goes in as a plain integer, not through SqlText.
                        comandTxt += string.Format("UPDATE tabFuncClassToneVolume SET type='{1}', volume='{2}' WHERE funcClass ='{0}';",
                            SqlText(dr["funcClass"]),
                            SqlText(dr["type"]),
                            level
                            );
                    }
                    //修改音量

                    if (!string.IsNullOrEmpty(comandTxt))
                    {
                        // Runs only when at least one source row produced a statement, so an empty
                        // source table makes no call.
                        repositryPPS.ExeNonQuery(comandTxt);
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            //文本消息
            sqlCode = "SELECT showMsgContentOn FROM tabFunctionsOnOff;";
            try
            {
                dtKeypadLockSetting = repositryU3.ExcDataTable(sqlCode);
                if (dtKeypadLockSetting != null)
                {
                    // The source flag comes from tabFunctionsOnOff but is stored in tabTextMessage
                    // as IsAutoShow.
                    comandTxt = string.Format("UPDATE tabTextMessage SET IsAutoShow='{0}';",
                    SqlText(dtKeypadLockSetting.Rows[0]["showMsgContentOn"]));
                    repositryPPS.ExeNonQuery(comandTxt);
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            //背光模式
            sqlCode = "SELECT Mode,BrightnessLevel FROM tabBackLightModeSetting;";
            try
            {
                dtKeypadLockSetting = repositryU3.ExcDataTable(sqlCode);
                if (dtKeypadLockSetting != null)
                {
                    // The target table name ends in Settings, unlike the source, and
                    // BrightnessLevel is stored as BrightLevel.
                    comandTxt = string.Format("UPDATE tabBackLightModeSettings SET Mode='{0}',BrightLevel='{1}';",
                    SqlText(dtKeypadLockSetting.Rows[0]["Mode"]),
                    SqlText(dtKeypadLockSetting.Rows[0]["BrightnessLevel"]));
                    repositryPPS.ExeNonQuery(comandTxt);
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            //背光默认时间
            sqlCode = "SELECT DefaultTime FROM tabBackLightSettings;";
            try
            {
                dtKeypadLockSetting = repositryU3.ExcDataTable(sqlCode);
                if (dtKeypadLockSetting != null)
                {
                    comandTxt = string.Format("UPDATE tabBackLightSettings SET  DefaultTime='{0}';",
                    SqlText(dtKeypadLockSetting.Rows[0]["DefaultTime"]));
                    repositryPPS.ExeNonQuery(comandTxt);
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            //时间显示格式
            sqlCode = "SELECT date_format,hour_format FROM tabDateTimeSetting;";
            try
            {
                dtKeypadLockSetting = repositryU3.ExcDataTable(sqlCode);
                if (dtKeypadLockSetting != null)
                {
                    // Both format values are copied as text with no translation, so the source and
                    // target must share the same codes.
                    comandTxt = string.Format("UPDATE tabDateTimeSetting SET date_format='{0}',hour_format='{1}';",
                    SqlText(dtKeypadLockSetting.Rows[0]["date_format"]),
                    SqlText(dtKeypadLockSetting.Rows[0]["hour_format"]));

                    repositryPPS.ExeNonQuery(comandTxt);
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            //高精度图片大小
            sqlCode = "SELECT HdphotoPercentForShow FROM tabImageBoxSetting;";
            try
            {
                dtKeypadLockSetting = repositryU3.ExcDataTable(sqlCode);
                if (dtKeypadLockSetting != null)
                {
                    // The value goes through ToString before parsing, so a null cell gives an
                    // empty string and text such as "85.5" fails to parse. Both throw and return
                    // false.
                    int percent = Convert.ToInt32(dtKeypadLockSetting.Rows[0]["HdphotoPercentForShow"].ToString());
                    // Snaps the percent to one of three buckets: 90 or more gives 95, 80 to 89
                    // gives 85, and anything lower, including negatives, gives 70. For example, 92
                    // writes 95, 80 writes 85 and 79 writes 70.
                    if (percent >= 90)
                    {
                        percent = 95;
                    }
                    else if (percent >= 80)
                    {
                        percent = 85;
                    }
                    else
                    {
                        percent = 70;
                    }
                    comandTxt = string.Format("UPDATE tabImageMessage SET HdphotoPercentForShow='{0}';",
                    percent);
                    repositryPPS.ExeNonQuery(comandTxt);
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            //短消息播放
            sqlCode = "SELECT playOption FROM tabVoiceMemoSettings;";
            try
            {
                dtKeypadLockSetting = repositryU3.ExcDataTable(sqlCode);
                if (dtKeypadLockSetting != null)
                {
                    // The source table tabVoiceMemoSettings maps to the target table
                    // tabVoiceMemoSetting.
                    comandTxt = string.Format("UPDATE tabVoiceMemoSetting SET playOption='{0}';",
                    SqlText(dtKeypadLockSetting.Rows[0]["playOption"]));

                    repositryPPS.ExeNonQuery(comandTxt);
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            //超范围报警
            sqlCode = "SELECT InOutRangeAlert FROM tabOutRangeSetting;";
            try
            {
                dtKeypadLockSetting = repositryU3.ExcDataTable(sqlCode);
                if (dtKeypadLockSetting != null)
                {
                    // Same single-value copy as the groups above: first source row only, and every
                    // target row updated.
                    comandTxt = string.Format("UPDATE tabOutRangeSetting SET InOutRangeAlert='{0}';",
                    SqlText(dtKeypadLockSetting.Rows[0]["InOutRangeAlert"]));
                    repositryPPS.ExeNonQuery(comandTxt);
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            // The zone and receiving-mode lists are loaded once from the target and searched by
            // both per-channel groups below. These calls sit outside any try block, so an
            // exception here propagates to the caller instead of producing false.
            List<Zone> allZone = repositryPPS.GetAllZone();
            List<ReceivingMode> allZoneReceviingModeList = repositryPPS.GetAllZoneRecevingModeLst();
            List<SingleConvCHKnob> allSingleConvCH = repositryPPS.GetAllSingleConvCHKnob();
            List<AdvancedConvCHKnob> allAdvanceCH = repositryPPS.GetAllAdvanceConventionalChs();
            List<P25TrunkingSystemKnob> allTrunKingSysKnob = repositryPPS.GetAllTrunkingSystemKnob();
            List<MultiChannelScan> allMultiScan = repositryPPS.GetAllMultiChannelScan();
            List<AllBandScanCHKnob> allAllBandScan = repositryPPS.GetAllAllBandScanList();

            //接收缓冲时间
            sqlCode = "SELECT ChannelID,DelayPlayVoiceMsg FROM tabFunctionOnOffOfChan;";
            try
            {
                dtKeypadLockSetting = repositryU3.ExcDataTable(sqlCode);
                if (dtKeypadLockSetting != null)
                {
                    comandTxt = "";
                    foreach (DataRow dr in dtKeypadLockSetting.Rows)
                    {
                        // A channel id packs the zone number into its hundreds and the knob into
                        // its last two digits: 1203 gives knobIndex 3 and zoneNo (1203-3)/100 =
                        // 12.
                        int channId = Convert.ToInt32(dr["ChannelID"]);
                        int knobIndex = channId % 100;
                        int zoneNo = (channId - knobIndex) / 100;
                        // Source rows whose zone number has no matching target zone are skipped
                        // without error.
                        Zone zone = allZone.Find(z => z.ZoneNo == zoneNo);

                        if (zone != null)
                        {
                            // The receiving mode is matched on the zone's ID, not its ZoneNo, plus
                            // the knob index. Its CurrentMode decides which knob table holds this
                            // channel's settings.
                            ReceivingMode mode = allZoneReceviingModeList.Find(r => r.ZoneID == zone.ID && r.KnobIndex == knobIndex);
                            if (mode != null)
                            {
                                // Voice buffering is written only for conventional, driver-mic,
                                // their advanced forms and kTrunkNoP25 knobs. Any other mode, and
                                // rows with no mode entry, add nothing.
                                switch (mode.CurrentMode)
                                {
                                    case (int)EnumFunctionCode.kConvtional:
                                    case (int)EnumFunctionCode.kDriverMic:
                                        comandTxt += string.Format(
                                        "UPDATE tabSingleConvChKnob SET VoiceBuffering='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                         SqlText(dr["DelayPlayVoiceMsg"]), zone.ID, knobIndex
                                        );
                                        break;
                                    case (int)EnumFunctionCode.kAdvanceConvtional:
                                    case (int)EnumFunctionCode.kAdvanceDriverMic:
                                        comandTxt += string.Format(
                                        "UPDATE tabAdvancedConvChKnob SET VoiceBuffering='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                            SqlText(dr["DelayPlayVoiceMsg"]), zone.ID, knobIndex
                                        );
                                        break;
                                    case (int)EnumFunctionCode.kTrunkNoP25:
                                        comandTxt += string.Format(
                                        "UPDATE tabP25TrunkingSystemKnob SET VoiceBuffering='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                            SqlText(dr["DelayPlayVoiceMsg"]), zone.ID, knobIndex
                                        );
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                    //接收缓冲时间

                    if (!string.IsNullOrEmpty(comandTxt))
                    {
                        // All per-channel statements from this group go to ExeNonQuery as one
                        // concatenated string.
                        repositryPPS.ExeNonQuery(comandTxt);
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }


            //警报方式
            sqlCode = "SELECT Ch_id,Mode FROM tabAlertModeSetting;";
            try
            {
                // Rows for channels without a zone or receiving-mode match in the target are
                // skipped, as in the voice-buffering group.
                dtKeypadLockSetting = repositryU3.ExcDataTable(sqlCode);
                if (dtKeypadLockSetting != null)
                {
                    comandTxt = "";
                    foreach (DataRow dr in dtKeypadLockSetting.Rows)
                    {
                        // Uses the same zone/knob split of the channel id as above, e.g. 305 gives
                        // zone 3 and knob 5.
                        int channId = Convert.ToInt32(dr["Ch_id"]);
                        int knobIndex = channId % 100;
                        int zoneNo = (channId - knobIndex) / 100;
                        Zone zone = allZone.Find(z=>z.ZoneNo == zoneNo);
                       
                        if (zone != null)
                        {
                            //通道是否 开启单周围台;开  => 更新
                            ReceivingMode mode = allZoneReceviingModeList.Find(r => r.ZoneID == zone.ID && r.KnobIndex == knobIndex);
                            if (mode != null)
                            {
                           
                                switch (mode.CurrentMode)
                                {
                                    case (int)EnumFunctionCode.kConvtional:
                                    case (int)EnumFunctionCode.kDriverMic:
                                        // The stored alert mode is the source Mode plus one, so
                                        // source 0 writes 1. A null Mode makes Convert.ToInt32
                                        // throw, which returns false.
                                        comandTxt += string.Format(
                                        "UPDATE tabSingleConvChKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                        Convert.ToInt32(dr["Mode"]) + 1, zone.ID, knobIndex
                                        );
                                        break;
                                    case (int)EnumFunctionCode.kAdvanceConvtional:
                                    case (int)EnumFunctionCode.kAdvanceDriverMic:
                                        comandTxt += string.Format(
                                        "UPDATE tabAdvancedConvChKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                        Convert.ToInt32(dr["Mode"]) + 1, zone.ID, knobIndex
                                        );
                                        break;
                                    case (int)EnumFunctionCode.kTrunkNoP25:
                                        comandTxt += string.Format(
                                        "UPDATE tabP25TrunkingSystemKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                        Convert.ToInt32(dr["Mode"]) + 1, zone.ID, knobIndex
                                        );
                                        break;
                                    // Unlike voice buffering, alert mode also reaches scan knobs.
                                    // The multiwatch modes and kTrunkP25 write to
                                    // tabMultiChannelScan, and kAllBandScan writes to
                                    // tabAllBandScanChKnob.
                                    case (int)EnumFunctionCode.kMultiwatch:
                                    case (int)EnumFunctionCode.kTrunkP25:
                                    case (int)EnumFunctionCode.kAdvanceMultiwatch:
                                        comandTxt += string.Format(
                                        "UPDATE tabMultiChannelScan SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                        Convert.ToInt32(dr["Mode"]) + 1, zone.ID, knobIndex
                                        );
                                        break;
                                    case (int)EnumFunctionCode.kAllBandScan:
                                        comandTxt += string.Format(
                                        "UPDATE tabAllBandScanChKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                        Convert.ToInt32(dr["Mode"]) + 1, zone.ID, knobIndex
                                        );
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                    //警报方式

                    if (!string.IsNullOrEmpty(comandTxt))
                    {
                        // Runs only if some row matched a handled mode. Reaching the return below
                        // means all groups finished.
                        repositryPPS.ExeNonQuery(comandTxt);
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            // 其他中系统功能没有，无此功能
            #endregion
            return true;
        }

        /// <summary>
        /// Turns a cell into SQL literal text by doubling each single quote, so it's becomes it''s
        /// and stays inside the surrounding quotes. Null and DBNull both become an empty string, so
        /// the target receives '' rather than NULL.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
