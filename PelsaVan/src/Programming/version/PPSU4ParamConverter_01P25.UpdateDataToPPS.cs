/*
 * Copies a fixed set of settings from an older settings database file into the PPS programming
 * database. Each section reads one source table, builds SQL UPDATE text with values substituted
 * into quoted literals, and runs it against the target. The first exception in any section stops
 * the method and returns false, and nothing here undoes updates that already ran. Global settings
 * take only the first source row. The two per-channel sections split each channel ID into a zone
 * number and a knob index, then use the target file's zones and receiving modes to choose which
 * knob table gets the update.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PelsaVan.Programming.version.plugins;
using Ppslib.Log;
using PelsaVan.ZoneData;
using PelsaVan.Business;

namespace PelsaVan.Programming.version
{
    public partial class PPSU4ParamConverter_01P25 : PPSU4ParamConverterBase
    {
        /****(01.25版本）将数据从U3 同步到PPS
         * 
         *************************************************************/

        public override bool updateDataToPPS(string u3DbFile)
        {
            // Reads come only from the file passed in, and writes go only to the file held in
            // m_ppsDbFile.
            U4PPSDataRepository dbOld = new U4PPSDataRepository(u3DbFile);
            U4PPSDataRepository dbPps = new U4PPSDataRepository(this.m_ppsDbFile);

            string cmdOld = "";
            string cmdPPS = "";

            #region [工作状态]
            //工作状态   -- 本版本获取的是工作状态的设置
            cmdOld = "SELECT DutyStatus,DutyCycle,StartTimeHr,StartTimeMin,EndTimeHr,EndTimeMin,OffDutyRecord FROM tabDutySetting;";
            // The same table variable is reused by every section and is overwritten before it is
            // read each time.
            DataTable dt = null;
            try
            {
                dt = dbOld.ExcDataTable(cmdOld);
                if (dt != null)
                {
                    // Only the first row is used, so an empty source table makes Rows[0] throw and
                    // the method return false. The UPDATE has no WHERE clause, so every row of the
                    // target table gets these values.
                    cmdPPS = string.Format("UPDATE  tabDutyStatusSetting SET DefaultDutyStatus='{0}', DutyCycle='{1}',StartTimeHr='{2}',StartTimeMin='{3}',EndTimeHr='{4}',EndTimeMin='{5}',OffDutyRecordFlag='{6}';",
                                                                EscapeSql(dt.Rows[0]["DutyStatus"]), EscapeSql(dt.Rows[0]["DutyCycle"]), EscapeSql(dt.Rows[0]["StartTimeHr"]), EscapeSql(dt.Rows[0]["StartTimeMin"]),
                                                                EscapeSql(dt.Rows[0]["EndTimeHr"]), EscapeSql(dt.Rows[0]["EndTimeMin"]), EscapeSql(dt.Rows[0]["OffDutyRecord"]));
                    dbPps.ExeNonQuery(cmdPPS);
                }
            }
            catch (Exception ex)
            {
                // Returning here skips every later section. Updates already executed stay in the
                // target file.
                return false;
            }
            #endregion

            #region [键盘锁]
            //键盘锁
            cmdOld = "SELECT AutoKeyPadLock FROM tabKeypadLockSetting;";
            try
            {
                dt = dbOld.ExcDataTable(cmdOld);
                if (dt != null)
                {
                    cmdPPS = string.Format("UPDATE tabKeypadLockSetting SET AutoKeypadLock='{0}';", EscapeSql(dt.Rows[0]["AutoKeyPadLock"]));
                    dbPps.ExeNonQuery(cmdPPS);
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            #endregion

            #region [按键提示音]
            // Unlike the global sections, every source row is converted here, and each row updates
            // the target row with the same funcClass.
            cmdOld = "SELECT funcClass,type,Volume FROM tabFuncClassToneVolume;";
            try
            {
                dt = dbOld.ExcDataTable(cmdOld);
                if (dt != null)
                {
                    cmdPPS = "";
                    foreach (DataRow f in dt.Rows)
                    {
                        // Volume is mapped to a level from 0 to 5: above 48 gives 0; otherwise the
                        // level is 5 minus Volume/11 rounded to the nearest integer (ties go to
                        // even). For example, 22 gives 5-2=3, 48 gives 48/11≈4.36, which rounds to
                        // 4, so the level is 1, and 0 gives 5.
                        decimal tmpVol = Convert.ToDecimal(f["Volume"]);
                        int volValue = 0;
                        if (tmpVol > 48)
                        {
                            volValue = 0;
                        }
                        else
                        {
                            volValue = 5 - Convert.ToInt32(tmpVol / 11);
                        }

                        // The format arguments are not in placeholder order: {0} is funcClass,
                        // used in the WHERE clause. A funcClass that is missing from the target
                        // updates nothing and raises no error.
                        cmdPPS += string.Format("UPDATE tabFuncClassToneVolume SET type='{1}', volume='{2}' WHERE funcClass ='{0}';",
                                                                            EscapeSql(f["funcClass"]), EscapeSql(f["type"]), volValue);
                    }
                    // All row statements are joined into one batch, and the call is skipped when
                    // the source table had no rows.
                    if (!string.IsNullOrEmpty(cmdPPS))
                    {
                        dbPps.ExeNonQuery(cmdPPS);
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            #endregion

            #region [接收信息弹出显示]
            //接收信息弹出显示
            cmdOld = "SELECT showMsgContentOn FROM tabFunctionsOnOff;";

            try
            {
                dt = dbOld.ExcDataTable(cmdOld);
                if (dt != null)
                {
                    // The source column comes from tabFunctionsOnOff, but the value is written to
                    // tabTextMessage.IsAutoShow.
                    cmdPPS = string.Format("UPDATE tabTextMessage SET IsAutoShow='{0}';", EscapeSql(dt.Rows[0]["showMsgContentOn"]));
                    dbPps.ExeNonQuery(cmdPPS);
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            #endregion

            #region [液晶背光]
            //液晶背光：亮度等级，背光模式
            cmdOld = "SELECT Mode,BrightnessLevel FROM tabBackLightModeSetting;";
            try
            {
                dt = dbOld.ExcDataTable(cmdOld);
                if (dt != null)
                {
                    // Table and column names differ between the files: BrightnessLevel is written
                    // to BrightLevel in tabBackLightModeSettings.
                    cmdPPS = string.Format("UPDATE tabBackLightModeSettings SET Mode='{0}',BrightLevel='{1}';", EscapeSql(dt.Rows[0]["Mode"]), EscapeSql(dt.Rows[0]["BrightnessLevel"]));
                    dbPps.ExeNonQuery(cmdPPS);
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            // This second query in the backlight section has its own try block, so a failure here
            // still aborts after the mode update has been written.
            cmdOld = "SELECT DefaultTime FROM tabBackLightSettings;";
            try
            {
                dt = dbOld.ExcDataTable(cmdOld);
                if (dt != null)
                {
                    cmdPPS = string.Format("UPDATE tabBackLightSettings SET  DefaultTime='{0}';", EscapeSql(dt.Rows[0]["DefaultTime"]));
                    dbPps.ExeNonQuery(cmdPPS);
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            #endregion

            #region [时区格式]
            //时区格式
            cmdOld = "SELECT date_format,hour_format FROM tabDateTimeSetting;";
            try
            {
                dt = dbOld.ExcDataTable(cmdOld);
                if (dt != null)
                {
                    cmdPPS = string.Format("UPDATE tabDateTimeSetting SET date_format='{0}',hour_format='{1}';", EscapeSql(dt.Rows[0]["date_format"]), EscapeSql(dt.Rows[0]["hour_format"]));
                    dbPps.ExeNonQuery(cmdPPS);
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            #endregion

            #region [图片质量设置]
            //图片质量设置
            cmdOld = "SELECT HdphotoPercentForShow FROM tabImageBoxSetting;";
            try
            {
                dt = dbOld.ExcDataTable(cmdOld);
                if (dt != null)
                {
                    // The value goes through ToString, so a DBNull becomes an empty string and
                    // makes ToInt32 throw, which returns false. The percentage is snapped to three
                    // levels: 92 gives 95, 85 gives 85, and 79 gives 70.
                    int tmp = Convert.ToInt32(dt.Rows[0]["HdphotoPercentForShow"].ToString());
                    if (tmp >= 90)
                    {
                        tmp = 95;
                    }
                    else if (tmp >= 80)
                    {
                        tmp = 85;
                    }
                    else
                    {
                        tmp = 70;
                    }
                    // tmp is an int produced above, so it is inserted without escaping.
                    cmdPPS = string.Format("UPDATE tabImageMessage SET HdphotoPercentForShow='{0}';", tmp);
                    dbPps.ExeNonQuery(cmdPPS);
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            #endregion

            #region [语音备忘]
            //语音备忘
            cmdOld = "SELECT playOption FROM tabVoiceMemoSettings;";
            try
            {
                dt = dbOld.ExcDataTable(cmdOld);
                if (dt != null)
                {
                    // The source table is tabVoiceMemoSettings and the target is
                    // tabVoiceMemoSetting.
                    cmdPPS = string.Format("UPDATE tabVoiceMemoSetting SET playOption='{0}';", EscapeSql(dt.Rows[0]["playOption"]));
                    dbPps.ExeNonQuery(cmdPPS);
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            #endregion

            #region [出界警告]
            //出界警告
            cmdOld = "SELECT InOutRangeAlert FROM tabOutRangeSetting;";
            try
            {
                dt = dbOld.ExcDataTable(cmdOld);
                if (dt != null)
                {
                    cmdPPS = string.Format("UPDATE tabOutRangeSetting SET InOutRangeAlert='{0}';", EscapeSql(dt.Rows[0]["InOutRangeAlert"]));
                    dbPps.ExeNonQuery(cmdPPS);
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            #endregion

            //获取当前编程文件中所有的区域
            List<Zone> allZoneLst = dbPps.GetAllZone();
            //获取当前编程文件中的所有区域的接收模式
            List<ReceivingMode> recMode = dbPps.GetAllZoneRecevingModeLst();

            List<SingleConvCHKnob> singleChBase = dbPps.GetAllSingleConvCHKnob();
            //获取当前编程文件中的所有的增强常规模式的信道
            List<AdvancedConvCHKnob> advConvCHBase = dbPps.GetAllAdvanceConventionalChs();
            //获取当前编程文件中的所有的中继模式的信道
            List<P25TrunkingSystemKnob> trunkChBase = dbPps.GetAllTrunkingSystemKnob();
            //获取当前编程文件中的所有扫描列表中的信道
            List<MultiChannelScan> multiCHBase = dbPps.GetAllMultiChannelScan();

            List<AllBandScanCHKnob> allbandBase = dbPps.GetAllAllBandScanList();

            #region [给振铃时间相应的通道加振铃时间]


            //给振铃相应的通道加振铃时间
            cmdOld = "SELECT ChannelID,DelayPlayVoiceMsg FROM tabFunctionOnOffOfChan;";

            // The per-channel sections use allZoneLst and recMode, which are read from the target
            // file after the global updates. A channel is updated only if its zone and knob exist
            // in the target.
            try
            {
                dt = dbOld.ExcDataTable(cmdOld);
                if (dt != null)
                {
                    cmdPPS = "";
                    foreach (DataRow r in dt.Rows)
                    {
                        //先找到转换的目标区域
                        int chID = Convert.ToInt32(r["ChannelID"]);
                        Zone findZone = null;
                        // A channel ID packs the zone number in the hundreds and above and the
                        // knob index in the last two digits. For example, 1203 gives zone 12, knob
                        // 3, and 7 gives zone 0, knob 7.
                        int kIndex = chID % 100;
                        int zoneNo = (chID - kIndex) / 100;
                        // The zone is matched by ZoneNo, and the first match wins. Rows whose zone
                        // is not found are skipped without any error.
                        findZone = allZoneLst.Find(z => z.ZoneNo == zoneNo);
                        if (findZone != null)
                        {
                            // A receiving mode is keyed by the zone's database ID, not its ZoneNo,
                            // together with the knob index.
                            ReceivingMode findMode = recMode.Find(mode => mode.ZoneID == findZone.ID && mode.KnobIndex == kIndex);
                            if (findMode != null)
                            {
                                // Voice buffering is written only for the simplex, advanced
                                // conventional and P25 trunking tables. Knobs in any other mode,
                                // including the scan modes, get no update.
                                switch (findMode.CurrentMode)
                                {
                                    case (int)(CHMode.SIMPLEX_CONVENTIONAL):
                                    case (int)(CHMode.SIMPLEX_INHIBIT_CONVENTIONAL):
                                        //单工
                                        cmdPPS += string.Format("UPDATE tabSingleConvChKnob SET VoiceBuffering='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", EscapeSql(r["DelayPlayVoiceMsg"]), EscapeSql(findZone.ID), kIndex);
                                        break;
                                    case (int)(CHMode.ADVANCE_CONVENTIONAL):
                                    case (int)(CHMode.NUON_FINDERx2):
                                        // NUON_FINDERx2 knobs are stored in the advanced
                                        // conventional knob table, so they share its update.
                                        cmdPPS += string.Format("UPDATE tabAdvancedConvChKnob SET VoiceBuffering='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", EscapeSql(r["DelayPlayVoiceMsg"]), EscapeSql(findZone.ID), kIndex);
                                        break;
                                    case (int)(CHMode.P25_TRUNKING_SYSTEM):
                                        cmdPPS += string.Format("UPDATE tabP25TrunkingSystemKnob SET VoiceBuffering='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", EscapeSql(r["DelayPlayVoiceMsg"]), EscapeSql(findZone.ID), kIndex);
                                        break;
                                }
                            }
                        }
                    }
                    // Statements for all matched channels run as one batch, and nothing runs when
                    // no row matched.
                    if (!string.IsNullOrEmpty(cmdPPS))
                    {
                        dbPps.ExeNonQuery(cmdPPS);
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            #endregion

            #region [报警方式]
            //报警方式
            cmdOld = "SELECT Ch_id,Mode FROM tabAlertModeSetting;";
            try
            {
                dt = dbOld.ExcDataTable(cmdOld);
                if (dt != null)
                {
                    cmdPPS = "";
                    foreach (DataRow r in dt.Rows)
                    {
                        //先找到转换的目标区域
                        int chID = Convert.ToInt32(r["Ch_id"]);
                        Zone findZone = null;
                        int kIndex = chID % 100;
                        int zoneNo = (chID - kIndex) / 100;
                        findZone = allZoneLst.Find(z => z.ZoneNo == zoneNo);
                        if (findZone != null)
                        {
                            ReceivingMode findMode = recMode.Find(mode => mode.ZoneID == findZone.ID && mode.KnobIndex == kIndex);
                            if (findMode != null)
                            {
                                // The source alert mode is shifted up by one, so source 0 is
                                // written as 1 and source 2 as 3. Non-numeric or null Mode values
                                // throw and return false.
                                switch (findMode.CurrentMode)
                                {
                                    case (int)(CHMode.SIMPLEX_CONVENTIONAL):
                                    case (int)(CHMode.SIMPLEX_INHIBIT_CONVENTIONAL):
                                        //单工
                                        cmdPPS += string.Format("UPDATE tabSingleConvChKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", Convert.ToInt32(r["Mode"]) + 1, EscapeSql(findZone.ID), kIndex);
                                        break;
                                    case (int)(CHMode.ADVANCE_CONVENTIONAL):
                                    case (int)(CHMode.NUON_FINDERx2):
                                        cmdPPS += string.Format("UPDATE tabAdvancedConvChKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", Convert.ToInt32(r["Mode"]) + 1, EscapeSql(findZone.ID), kIndex);
                                        break;
                                    case (int)(CHMode.P25_TRUNKING_SYSTEM):
                                        cmdPPS += string.Format("UPDATE tabP25TrunkingSystemKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", Convert.ToInt32(r["Mode"]) + 1, EscapeSql(findZone.ID), kIndex);
                                        break;
                                    // Multi-channel, dual-channel and CTCSS scan knobs all live in
                                    // tabMultiChannelScan, and all-band scan knobs have their own
                                    // table.
                                    case (int)(CHMode.MULTI_CHANNAL_SCAN):
                                    case (int)(CHMode.DUAL_CHANNEL_SCAN):
                                    case (int)(CHMode.CTCSS_SCAN):
                                        cmdPPS += string.Format("UPDATE tabMultiChannelScan SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", Convert.ToInt32(r["Mode"]) + 1, EscapeSql(findZone.ID), kIndex);
                                        break;
                                    case (int)(CHMode.ALLBAND_MULTI_CHANNAL_SCAN):
                                        cmdPPS += string.Format("UPDATE tabAllBandScanChKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", Convert.ToInt32(r["Mode"]) + 1, EscapeSql(findZone.ID), kIndex);
                                        break;
                                }
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(cmdPPS))
                    {
                        dbPps.ExeNonQuery(cmdPPS);
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            #endregion
            // True means every section either ran its update or was skipped because its query
            // returned null or matched no target rows.
            return true;

        }

        /// <summary>
        /// Converts a value to text and doubles each single quote so the value stays inside the
        /// quoted SQL literal, turning it's into it''s. Null and DBNull both become an empty
        /// string, so they are written as ''.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
