/*
 * Copies user settings from an external settings database into the PPS database by running a fixed
 * sequence of SELECTs on the source and matching UPDATEs on the target. Each block reads one
 * source table, builds UPDATE text with the values passed through SqlText, and runs it on the PPS
 * repository. Any exception in a block makes the method return false at once, so later blocks
 * never run, and updates from blocks that already ran are not undone here. Tone volume and image
 * quality are rescaled on the way. Per-channel settings are routed to a knob table chosen by the
 * zone and receiving-mode data already in the PPS database.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Windows.Forms;
using PelsaVan.Business;
using PelsaVan.PpsException;
using PelsaVan.ZoneData;
using PPSLog;

namespace PelsaVan.Programming.version
{
    /// <summary>
    /// PPS源版本1.P1.1机型用户参数转换
    /// </summary>
    public partial class PPSU4ParamConverter_01P11 : PPSU4ParamConverterBase
    {

        /// <summary>
        /// 把外部数据库数据拷贝到pps库或其他，操作PPS数据库
        /// </summary>
        /// <returns></returns>
        public override bool updateDataToPPS(string u3DbFile)
        {
            // The source repository comes from the caller's file path, and the target repository
            // from the m_ppsDbFile field, so every SELECT below reads the external file and every
            // UPDATE writes the PPS file.
            U4PPSDataRepository u3UserDataRepository = new U4PPSDataRepository(u3DbFile);
            U4PPSDataRepository ppsDataRepository = new U4PPSDataRepository(m_ppsDbFile);
            #region//PPS 1.P1.1
            // srcSql and updPPSsql are reused by every block, and each block overwrites or resets
            // them before use.
            string srcSql = "";
            string updPPSsql = "";
            srcSql = @"SELECT DutyStatus,DutyCycle,StartTimeHr,StartTimeMin,EndTimeHr,EndTimeMin,OffDutyRecord FROM tabDutySetting;";
            DataTable dtSrc = null;
            try
            {
                // Only Rows[0] is read in single-row blocks like this one. An empty source table
                // makes Rows[0] throw, and the catch turns that into a false return.
                dtSrc = u3UserDataRepository.ExcDataTable(srcSql);
                if (dtSrc != null)
                {
                    // The UPDATE has no WHERE clause, so every row of tabDutyStatusSetting gets
                    // the source values. The source column OffDutyRecord is written to
                    // OffDutyRecordFlag.
                    updPPSsql = string.Format("UPDATE  tabDutyStatusSetting SET DefaultDutyStatus='{0}', DutyCycle='{1}',StartTimeHr='{2}',StartTimeMin='{3}',EndTimeHr='{4}',EndTimeMin='{5}',OffDutyRecordFlag='{6}';"
                       , SqlText(dtSrc.Rows[0]["DutyStatus"]), SqlText(dtSrc.Rows[0]["DutyCycle"]), SqlText(dtSrc.Rows[0]["StartTimeHr"]), SqlText(dtSrc.Rows[0]["StartTimeMin"]), SqlText(dtSrc.Rows[0]["EndTimeHr"]),
                        SqlText(dtSrc.Rows[0]["EndTimeMin"]), SqlText(dtSrc.Rows[0]["OffDutyRecord"]));
                    ppsDataRepository.ExeNonQuery(updPPSsql);
                }
            }
            catch (Exception)
            {
                // Returning here skips all remaining blocks, including the per-channel ones.
                return false;
            }

            srcSql = @"SELECT AutoKeyPadLock FROM tabKeypadLockSetting;";
            dtSrc = null;
            try
            {
                dtSrc = u3UserDataRepository.ExcDataTable(srcSql);
                if (dtSrc != null)
                {
                    // The source column AutoKeyPadLock and the target column AutoKeypadLock differ
                    // only in letter case.
                    updPPSsql = string.Format("UPDATE tabKeypadLockSetting SET AutoKeypadLock='{0}';", SqlText(dtSrc.Rows[0]["AutoKeyPadLock"]));
                    ppsDataRepository.ExeNonQuery(updPPSsql);
                }
            }
            catch (Exception)
            {
                return false;
            }
            /////tabFuncClassToneVolume 操作
            srcSql = @" SELECT funcClass,type,Volume FROM tabFuncClassToneVolume;";
            dtSrc = null;
            try
            {
                dtSrc = u3UserDataRepository.ExcDataTable(srcSql);
                if (dtSrc != null)
                {
                    updPPSsql = "";
                    // One UPDATE per source row is appended to a single string, and the whole
                    // batch is sent in one ExeNonQuery call.
                    foreach (DataRow dr in dtSrc.Rows)
                    {
                        decimal v = Convert.ToDecimal(dr["Volume"]);
                        int vlevel = 0;
                        // Source volumes above 48 map to level 0.
                        if (v > 48)
                        {
                            vlevel = 0;
                        }
                        else
                        {
                            // Convert.ToInt32 on a decimal rounds to the nearest integer, with
                            // ties going to the even value. So v=0 gives 5-0=5, v=22 gives 5-2=3,
                            // v=48 gives 48/11≈4.36→4, so 1, and v=16.5 gives 1.5→2, so 3. Volumes
                            // 0 to 48 therefore yield levels 1 to 5, and louder source values give
                            // lower levels.
                            vlevel = 5 - Convert.ToInt32(v / 11);
                        }
                        // Rows are matched on funcClass, and type and volume are overwritten.
                        // vlevel is an int and is inserted without SqlText.
                        updPPSsql += string.Format("UPDATE tabFuncClassToneVolume SET type='{1}', volume='{2}' WHERE funcClass ='{0}';", SqlText(dr["funcClass"]), SqlText(dr["type"]), vlevel);
                    }
                    // With no source rows the string stays empty and no statement is run.
                    if (!string.IsNullOrEmpty(updPPSsql))
                    {
                        ppsDataRepository.ExeNonQuery(updPPSsql);
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            //////////////////tabTextMessage
            srcSql = @"SELECT showMsgContentOn FROM tabFunctionsOnOff;";
            dtSrc = null;
            try
            {
                dtSrc = u3UserDataRepository.ExcDataTable(srcSql);
                if (dtSrc != null)
                {
                    // The on/off flag for showing message content is read from tabFunctionsOnOff
                    // and stored as IsAutoShow in tabTextMessage.
                    updPPSsql = string.Format("UPDATE tabTextMessage SET IsAutoShow='{0}';", SqlText(dtSrc.Rows[0]["showMsgContentOn"]));
                    ppsDataRepository.ExeNonQuery(updPPSsql);
                }
            }
            catch (Exception)
            {
                return false;
            }
            ///////////////////////tabBackLightModeSetting////////////////
            srcSql = @"SELECT Mode,BrightnessLevel FROM tabBackLightModeSetting;";
            dtSrc = null;
            try
            {
                dtSrc = u3UserDataRepository.ExcDataTable(srcSql);
                if (dtSrc != null)
                {
                    // The target table name ends in "Settings" while the source ends in "Setting",
                    // and BrightnessLevel is written to the column BrightLevel.
                    updPPSsql = string.Format("UPDATE tabBackLightModeSettings SET Mode='{0}',BrightLevel='{1}';", SqlText(dtSrc.Rows[0]["Mode"]), SqlText(dtSrc.Rows[0]["BrightnessLevel"]));
                    ppsDataRepository.ExeNonQuery(updPPSsql);
                }
            }
            catch (Exception)
            {
                return false;
            }


            srcSql = @"SELECT DefaultTime FROM tabBackLightSettings;";
            dtSrc = null;
            try
            {
                dtSrc = u3UserDataRepository.ExcDataTable(srcSql);
                if (dtSrc != null)
                {
                    updPPSsql = string.Format("UPDATE tabBackLightSettings SET  DefaultTime='{0}';", SqlText(dtSrc.Rows[0]["DefaultTime"]));
                    ppsDataRepository.ExeNonQuery(updPPSsql);
                }
            }
            catch (Exception)
            {
                return false;
            }

            srcSql = @"SELECT date_format,hour_format FROM tabDateTimeSetting;";
            dtSrc = null;
            try
            {
                dtSrc = u3UserDataRepository.ExcDataTable(srcSql);
                if (dtSrc != null)
                {
                    updPPSsql = string.Format("UPDATE tabDateTimeSetting SET  date_format='{0}',hour_format='{1}';", SqlText(dtSrc.Rows[0]["date_format"]), SqlText(dtSrc.Rows[0]["hour_format"]));
                    ppsDataRepository.ExeNonQuery(updPPSsql);
                }
            }
            catch (Exception)
            {
                return false;
            }


            /////////////////////////////////////////////////tabImageMessage
            //将U30的tabImageBoxSetting.HdphotoPercentForShow 转换成 1.P1.1的tabImageMessage.HdphotoPercentForShow
            srcSql = @"SELECT HdphotoPercentForShow FROM tabImageBoxSetting;";
            dtSrc = null;
            try
            {
                dtSrc = u3UserDataRepository.ExcDataTable(srcSql);
                if (dtSrc != null)
                {
                    // The value goes through ToString before conversion. A DBNull becomes "",
                    // which makes Convert.ToInt32 throw, so the method returns false.
                    int imgQltyDbf = Convert.ToInt32(dtSrc.Rows[0]["HdphotoPercentForShow"].ToString());
                    // Quality is collapsed into three steps: 90 and above becomes 95, 80–89
                    // becomes 85, and anything lower becomes 70. For example, 92→95, 85→85 and
                    // 60→70.
                    if (imgQltyDbf >= 90)
                        imgQltyDbf = 95;
                    else if (imgQltyDbf >= 80)
                        imgQltyDbf = 85;
                    else
                        imgQltyDbf = 70;
                    updPPSsql = string.Format("UPDATE tabImageMessage SET HdphotoPercentForShow='{0}';", imgQltyDbf);
                    ppsDataRepository.ExeNonQuery(updPPSsql);
                }
            }
            catch (Exception)
            {
                return false;
            }
            /////////////////////////////////////////////////tabVoiceMemoSetting
            srcSql = @"SELECT playOption FROM tabVoiceMemoSettings;";
            dtSrc = null;
            try
            {
                dtSrc = u3UserDataRepository.ExcDataTable(srcSql);
                if (dtSrc != null)
                {
                    // The source table is tabVoiceMemoSettings and the target is
                    // tabVoiceMemoSetting.
                    updPPSsql = string.Format("UPDATE tabVoiceMemoSetting SET playOption='{0}';", SqlText(dtSrc.Rows[0]["playOption"]));
                    ppsDataRepository.ExeNonQuery(updPPSsql);
                }
            }
            catch (Exception)
            {
                return false;
            }
            /////////////////////////////////////////////////tabOutRangeSetting
            srcSql = @"SELECT InOutRangeAlert FROM tabOutRangeSetting;";
            dtSrc = null;
            try
            {
                dtSrc = u3UserDataRepository.ExcDataTable(srcSql);
                if (dtSrc != null)
                {
                    updPPSsql = string.Format("UPDATE tabOutRangeSetting SET InOutRangeAlert='{0}';", SqlText(dtSrc.Rows[0]["InOutRangeAlert"]));
                    ppsDataRepository.ExeNonQuery(updPPSsql);
                }
            }
            catch (Exception)
            {
                return false;
            }
            #endregion

            // These lists are loaded once from the PPS database, after the settings blocks above
            // and before the per-channel blocks. The two blocks below search zoneData1 and
            // zoneModeList in memory instead of querying per row.
            var zoneData1 = ppsDataRepository.GetAllZone();
            var zoneModeList = ppsDataRepository.GetAllZoneRecevingModeLst();
            var singleConvKnobList = ppsDataRepository.GetAllSingleConvCHKnob();
            var advancedConvKnobList = ppsDataRepository.GetAllAdvanceConventionalChs();
            var trunkingKnobList = ppsDataRepository.GetAllTrunkingSystemKnob();
            var multiChannelScanList = ppsDataRepository.GetAllMultiChannelScan();
            var allBandScanList = ppsDataRepository.GetAllAllBandScanList();

            #region tabFunctionOnOffOfChan 远程设置
            srcSql = @"SELECT ChannelID,DelayPlayVoiceMsg FROM tabFunctionOnOffOfChan;";
            dtSrc = null;
            try
            {
                dtSrc = u3UserDataRepository.ExcDataTable(srcSql);
                if (dtSrc != null)
                {
                    updPPSsql = "";
                    foreach (DataRow dr in dtSrc.Rows)
                    {
                        // The channel ID packs zone number and knob index as zone*100+knob. For
                        // example, 1203 gives kIndex=3 and zoneNo=(1203-3)/100=12, so knob indexes
                        // are assumed to stay below 100.
                        int fullkIndex = Convert.ToInt32(dr["ChannelID"]);
                        int kIndex = fullkIndex % 100;
                        int zoneNo = (fullkIndex - kIndex) / 100;
                        // The zone is looked up by its ZoneNo, but the receiving mode below is
                        // keyed by the zone's ID, so this step translates the number into the
                        // record ID.
                        Zone z1 = zoneData1.Find(delegate(Zone z) { return z.ZoneNo == zoneNo; });
                        if (z1 != null)
                        {
                            ReceivingMode rm = zoneModeList.Find(delegate(ReceivingMode r) { return r.ZoneID == z1.ID && r.KnobIndex == kIndex; });
                            // Rows whose zone or knob has no receiving mode in the PPS database
                            // produce no statement and are skipped without error.
                            if (rm != null)//不对应的修改肯定不存在
                            {
                                // The knob's current mode decides which knob table receives
                                // VoiceBuffering. The plain and SPB variants of each conventional
                                // mode share a table.
                                switch (rm.CurrentMode)
                                {
                                    case (int)ReceivingModeEnum.SingleConv:
                                    case (int)ReceivingModeEnum.SingleConvSPB:
                                        updPPSsql += string.Format("UPDATE tabSingleConvChKnob SET VoiceBuffering='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                            SqlText(dr["DelayPlayVoiceMsg"]), SqlText(z1.ID), kIndex);
                                        break;
                                    case (int)ReceivingModeEnum.AdvancedConv:
                                    case (int)ReceivingModeEnum.AdvancedConvSPB:
                                        updPPSsql += string.Format("UPDATE tabAdvancedConvChKnob SET VoiceBuffering='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                            SqlText(dr["DelayPlayVoiceMsg"]), SqlText(z1.ID), kIndex);
                                        break;
                                    case (int)ReceivingModeEnum.TrunkAnalogP25:
                                        updPPSsql += string.Format("UPDATE tabP25TrunkingSystemKnob SET VoiceBuffering='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                            SqlText(dr["DelayPlayVoiceMsg"]), SqlText(z1.ID), kIndex);
                                        break;
                                    // Any other mode, including both scan modes, gets no
                                    // VoiceBuffering update in this block.
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                    // The whole per-channel batch is executed once, and only if at least one row
                    // matched.
                    if (!string.IsNullOrEmpty(updPPSsql))
                    {
                        ppsDataRepository.ExeNonQuery(updPPSsql);
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            #endregion

            #region tabAlertModeSetting 远程设置
            // Ch_id uses the same zone*100+knob encoding as ChannelID in the block above, and
            // resolves through the same zone and mode lookups.
            srcSql = @"SELECT Ch_id,Mode FROM tabAlertModeSetting;";
            dtSrc = null;
            try
            {
                dtSrc = u3UserDataRepository.ExcDataTable(srcSql);
                if (dtSrc != null)
                {
                    updPPSsql = "";
                    foreach (DataRow dr in dtSrc.Rows)
                    {
                        int fullkIndex = Convert.ToInt32(dr["Ch_id"]);
                        int kIndex = fullkIndex % 100;
                        int zoneNo = (fullkIndex - kIndex) / 100;
                        Zone z1 = zoneData1.Find(delegate(Zone z) { return z.ZoneNo == zoneNo; });
                        if (z1 != null)
                        {
                            ReceivingMode rm = zoneModeList.Find(delegate(ReceivingMode r) { return r.ZoneID == z1.ID && r.KnobIndex == kIndex; });
                            if (rm != null)
                            {
                                switch (rm.CurrentMode)
                                {
                                    case (int)ReceivingModeEnum.SingleConv:
                                    case (int)ReceivingModeEnum.SingleConvSPB:
                                        // The source Mode is shifted up by one, so source 0 is
                                        // stored as 1. A DBNull Mode makes Convert.ToInt32 throw,
                                        // which ends the method with false.
                                        updPPSsql += string.Format("UPDATE tabSingleConvChKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                            Convert.ToInt32(dr["Mode"]) + 1, SqlText(z1.ID), kIndex);
                                        break;
                                    case (int)ReceivingModeEnum.AdvancedConv:
                                    case (int)ReceivingModeEnum.AdvancedConvSPB:
                                        updPPSsql += string.Format("UPDATE tabAdvancedConvChKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                            Convert.ToInt32(dr["Mode"]) + 1, SqlText(z1.ID), kIndex);
                                        break;
                                    case (int)ReceivingModeEnum.TrunkAnalogP25:
                                        updPPSsql += string.Format("UPDATE tabP25TrunkingSystemKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';",
                                            Convert.ToInt32(dr["Mode"]) + 1, SqlText(z1.ID), kIndex);
                                        break;
                                    // Unlike the voice-buffering block, alert mode also reaches
                                    // multi-channel scan and all-band scan knobs, through their
                                    // own tables.
                                    case (int)ReceivingModeEnum.MultiChScan:
                                        updPPSsql += string.Format("UPDATE tabMultiChannelScan SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", Convert.ToInt32(dr["Mode"]) + 1, SqlText(z1.ID), kIndex);
                                        break;
                                    case (int)ReceivingModeEnum.AllBandScan:
                                        updPPSsql += string.Format("UPDATE tabAllBandScanChKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';", Convert.ToInt32(dr["Mode"]) + 1, SqlText(z1.ID), kIndex);
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(updPPSsql))
                    {
                        ppsDataRepository.ExeNonQuery(updPPSsql);
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            #endregion
            // True is reached only when every block finished without an exception. Blocks whose
            // SELECT returned null count as done without writing anything.
            return true;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(object value)
        {
            // Null becomes an empty string, and each single quote is doubled, so a'b becomes a''b
            // and cannot end the quoted literal it is placed in. A DBNull value also turns into an
            // empty string through ToString.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }
    }
}
