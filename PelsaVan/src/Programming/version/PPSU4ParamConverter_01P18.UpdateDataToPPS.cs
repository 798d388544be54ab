/*
 * Copies settings from an older configuration database, whose path is passed in, into the PPS
 * database at m_ppsDbFile. It works through one setting group at a time: a SELECT on the source,
 * UPDATE text built with values passed through EscapeSqlLiteral, then execution on the target.
 * Global groups read only the first source row. The voice buffering and alert mode groups decode
 * each channel id into a zone number and knob index, then look up that zone and its receiving mode
 * in lists loaded from the target. The receiving mode picks the knob table to update. An exception
 * in any group returns false at once, and updates already run by earlier groups are not undone
 * here.
 */
using U4VestaBusiness;
using System;
using System.Data;
namespace PelsaVan.Programming.version
{
    /// <summary>
    /// IP支持的固件协议
    /// </summary>
    public partial class PPSU4ParamConverter_01P18 : PPSU4ParamConverterBase
    {

        
        /// <summary>
        /// 从旧版本的配置数据到新版本的方法
        /// </summary>
        /// <param name="u3DbFile"></param>
        /// <returns></returns>
        public override bool updateDataToPPS(string u3DbFile)
        {
            //旧数据
            PelsaVan.Business.U4PPSDataRepository u4Repository = new PelsaVan.Business.U4PPSDataRepository(u3DbFile);
            //PPS数据
            PelsaVan.Business.U4PPSDataRepository u4PPSRepository = new PelsaVan.Business.U4PPSDataRepository(m_ppsDbFile);

            #region Other setting

            // Both strings are reused by every group: sql holds the read from the source database,
            // ppsSql the write to the PPS database.
            string sql = "";
            string ppsSql = "";

            //End头部 待机设置
            sql = "SELECT DutyStatus,DutyCycle,StartTimeHr,StartTimeMin,EndTimeHr,EndTimeMin,OffDutyRecord FROM tabDutySetting;";
            // Reassigned by each group, so a group never sees an earlier group's rows.
            DataTable dt = null;
            try
            {
                // A null table skips the group, but an empty table still reaches the line below.
                dt = u4Repository.ExcDataTable(sql);
                if (dt != null)
                {
                    // With zero source rows, Rows[0] throws, the catch returns false and later
                    // groups never run. The UPDATE has no WHERE, so every row of the target table
                    // takes the values of the first source row.
                    ppsSql = string.Format("UPDATE  tabDutyStatusSetting SET DefaultDutyStatus='{0}', DutyCycle='{1}',StartTimeHr='{2}',StartTimeMin='{3}',EndTimeHr='{4}',EndTimeMin='{5}',OffDutyRecordFlag='{6}';"
                        , EscapeSqlLiteral(dt.Rows[0]["DutyStatus"])
                        , EscapeSqlLiteral(dt.Rows[0]["DutyCycle"])
                        , EscapeSqlLiteral(dt.Rows[0]["StartTimeHr"])
                        , EscapeSqlLiteral(dt.Rows[0]["StartTimeMin"])
                        , EscapeSqlLiteral(dt.Rows[0]["EndTimeHr"])
                        , EscapeSqlLiteral(dt.Rows[0]["EndTimeMin"])
                        , EscapeSqlLiteral(dt.Rows[0]["OffDutyRecord"])
                        );
                    u4PPSRepository.ExeNonQuery(ppsSql);
                }
            }
            catch (Exception ex)
            {
                // Returning here stops all remaining groups, including the per-channel ones
                // further down.
                return false;
            }


            //按键锁定
            sql = "SELECT AutoKeyPadLock FROM tabKeypadLockSetting;";
            try
            {
                // Same single-row pattern as the duty settings; the source column AutoKeyPadLock
                // is written to AutoKeypadLock in the target.
                dt = u4Repository.ExcDataTable(sql);
                if (dt != null)
                {
                    ppsSql = string.Format("UPDATE tabKeypadLockSetting SET AutoKeypadLock='{0}';"
                        , EscapeSqlLiteral(dt.Rows[0]["AutoKeyPadLock"])
                        );
                    u4PPSRepository.ExeNonQuery(ppsSql);
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            //提示音和音量
            sql = "SELECT funcClass,type,Volume FROM tabFuncClassToneVolume;";
            try
            {
                dt = u4Repository.ExcDataTable(sql);
                if (dt != null)
                {
                    ppsSql = "";
                    // One UPDATE per source row is appended into a single string, so all tone
                    // volume rows go to the target in one ExeNonQuery call.
                    foreach (DataRow r in dt.Rows)
                    {
                        // The source volume is converted to a 0–5 level. Convert.ToInt32 on a
                        // decimal rounds to nearest with ties to even, so sd=0 gives 5, sd=22
                        // gives 5-2=3, sd=38 (3.45) gives 5-3=2, sd=48 (4.36) gives 1, sd=16.5
                        // (1.5) gives 5-2=3, and anything above 48 gives 0.
                        decimal sd = Convert.ToDecimal(r["Volume"]);
                        int volume = 0;
                        if (sd <= 48)
                        {
                            volume = 5 - Convert.ToInt32(sd / 11);
                        }
                        else
                        {
                            volume = 0;
                        }
                        // Arguments are ordered funcClass, type, volume, but the text uses {1} and
                        // {2} in SET and {0} in WHERE. The volume is an int built above, so it is
                        // not escaped.
                        ppsSql += string.Format("UPDATE tabFuncClassToneVolume SET type='{1}', volume='{2}' WHERE funcClass ='{0}';"
                            , EscapeSqlLiteral(r["funcClass"])
                            , EscapeSqlLiteral(r["type"])
                            , volume
                            );
                    }
                    // Empty only when the source table had no rows; ExeNonQuery is then not
                    // called.
                    if (!string.IsNullOrEmpty(ppsSql))
                    {
                        u4PPSRepository.ExeNonQuery(ppsSql);
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            //最新帮助文档： showMsgContentOn,IsMsgContentOn。
            sql = "SELECT showMsgContentOn FROM tabFunctionsOnOff;";
            try
            {
                dt = u4Repository.ExcDataTable(sql);
                if (dt != null)
                {
                    // The source flag comes from tabFunctionsOnOff but lands in IsAutoShow of
                    // tabTextMessage, a different table and column name.
                    ppsSql = string.Format("UPDATE tabTextMessage SET IsAutoShow='{0}';"
                        , EscapeSqlLiteral(dt.Rows[0]["showMsgContentOn"])
                        );
                    u4PPSRepository.ExeNonQuery(ppsSql);
                }
            }
            catch (Exception ex)
            {
                return false;
            }


            //背光模式
            sql = "SELECT Mode,BrightnessLevel FROM tabBackLightModeSetting;";
            try
            {
                dt = u4Repository.ExcDataTable(sql);
                if (dt != null)
                {
                    // Target names differ from the source: table tabBackLightModeSettings and
                    // column BrightLevel instead of BrightnessLevel.
                    ppsSql = string.Format("UPDATE tabBackLightModeSettings SET Mode='{0}',BrightLevel='{1}';"
                        , EscapeSqlLiteral(dt.Rows[0]["Mode"])
                        , EscapeSqlLiteral(dt.Rows[0]["BrightnessLevel"])
                        );
                    u4PPSRepository.ExeNonQuery(ppsSql);
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            //背光持续时间
            sql = "SELECT DefaultTime FROM tabBackLightSettings;";
            try
            {
                dt = u4Repository.ExcDataTable(sql);
                if (dt != null)
                {
                    // The duration value is copied as text with no unit conversion.
                    ppsSql = string.Format("UPDATE tabBackLightSettings SET  DefaultTime='{0}';"
                        , EscapeSqlLiteral(dt.Rows[0]["DefaultTime"])
                        );
                    u4PPSRepository.ExeNonQuery(ppsSql);
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            //DATE&TIME
            sql = "SELECT date_format,hour_format FROM tabDateTimeSetting;";
            try
            {
                dt = u4Repository.ExcDataTable(sql);
                if (dt != null)
                {
                    // Both format values are copied unchanged, so the target must accept the same
                    // codes the source stores.
                    ppsSql = string.Format("UPDATE tabDateTimeSetting SET date_format='{0}',hour_format='{1}';"
                        , EscapeSqlLiteral(dt.Rows[0]["date_format"])
                        , EscapeSqlLiteral(dt.Rows[0]["hour_format"])
                         );
                    u4PPSRepository.ExeNonQuery(ppsSql);
                }
            }
            catch (Exception ex)
            {
                return false;
            }


            //图片接收设置,U3存的不是滑块实际值
            sql = "SELECT HdphotoPercentForShow FROM tabImageBoxSetting;";
            try
            {
                dt = u4Repository.ExcDataTable(sql);
                if (dt != null)
                {
                    // A null field becomes an empty string here, which makes Convert.ToInt32 throw
                    // and the method return false.
                    int temp = Convert.ToInt32(dt.Rows[0]["HdphotoPercentForShow"].ToString());
                    // The stored percent is bucketed into three slider values: 92 becomes 95, 80
                    // or 89 becomes 85, and 50 or anything under 80 becomes 70.
                    if (temp >= 90) { temp = 95; } else if (temp >= 80) { temp = 85; } else { temp = 70; }

                    ppsSql = string.Format("UPDATE tabImageMessage SET HdphotoPercentForShow='{0}';"
                        , temp
                         );
                    u4PPSRepository.ExeNonQuery(ppsSql);
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            // The source table is tabVoiceMemoSettings and the target is tabVoiceMemoSetting.
            sql = "SELECT playOption FROM tabVoiceMemoSettings;";
            try
            {
                dt = u4Repository.ExcDataTable(sql);
                if (dt != null)
                {
                    ppsSql = string.Format("UPDATE tabVoiceMemoSetting SET playOption='{0}';"
                        , EscapeSqlLiteral(dt.Rows[0]["playOption"])
                         );
                    u4PPSRepository.ExeNonQuery(ppsSql);
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            //超出范围智能搜索
            sql = "SELECT InOutRangeAlert FROM tabOutRangeSetting;";
            try
            {
                dt = u4Repository.ExcDataTable(sql);
                if (dt != null)
                {
                    // Last of the single-row global groups; everything after this is per channel.
                    ppsSql = string.Format("UPDATE tabOutRangeSetting SET InOutRangeAlert='{0}';"
                        , EscapeSqlLiteral(dt.Rows[0]["InOutRangeAlert"])
                         );
                    u4PPSRepository.ExeNonQuery(ppsSql);
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            #endregion

            // Sorted by Zone
            var zoneLst = u4PPSRepository.GetAllZone();
            // Zones and receiving modes are read from the target once. Both per-channel groups
            // search these in-memory lists, so lookups reflect the target as it was before those
            // groups ran.
            var allRecevingMode = u4PPSRepository.GetAllZoneRecevingModeLst();
            var allSingleKnob = u4PPSRepository.GetAllSingleConvCHKnob();
            var allAdvKnob = u4PPSRepository.GetAllAdvanceConventionalChs();
            var allTrunKnob = u4PPSRepository.GetAllTrunkingSystemKnob();
            var allMultiScan = u4PPSRepository.GetAllMultiChannelScan();
            var allAllBandScan = u4PPSRepository.GetAllAllBandScanList();

            //语音缓存
            sql = "SELECT ChannelID,DelayPlayVoiceMsg FROM tabFunctionOnOffOfChan;";
            try
            {
                dt = u4Repository.ExcDataTable(sql);
                if (dt != null)
                {
                    ppsSql = string.Empty;
                    foreach (DataRow ddr in dt.Rows)
                    {
                        PelsaVan.ZoneData.Zone zone = null;
                        PelsaVan.ZoneData.ReceivingMode mode = null;
                        int kIndex = 0, zoneNo = 0;

                        // The channel id packs zone and knob as zone*100 + knob. For example, 305
                        // gives kIndex 5 and zoneNo 3, and 1212 gives kIndex 12 and zoneNo 12.
                        // Knob indexes therefore decode only in the range 0–99.
                        int chId = Convert.ToInt32(ddr["ChannelID"]);
                        kIndex = chId % 100;
                        zoneNo = (chId - kIndex) / 100;

                        // The source addresses zones by ZoneNo, and the first match is taken. A
                        // channel whose zone is absent in the target is silently skipped.
                        zone = zoneLst.Find(z => 
                            z.ZoneNo == zoneNo);
                        if (zone == null)
                        {
                            continue;
                        }

                        // Receiving modes are keyed by the zone's database ID, not its ZoneNo,
                        // together with the knob index.
                        mode = allRecevingMode.Find(r => 
                            r.ZoneID == zone.ID && r.KnobIndex == kIndex);

                        if (mode == null) continue;
                        // The knob's current mode chooses the table that holds its settings. Voice
                        // buffering is written only for single conventional, advanced conventional
                        // and trunking knobs; any other mode adds nothing for that row.
                        switch (mode.CurrentMode)
                        {
                            case (int)PelsaVan.ZoneData.EreceivingMode.单频转换:
                            case (int)PelsaVan.ZoneData.EreceivingMode.单频转换插话:
                                // zone.ID and kIndex are numbers produced by this code, so only
                                // the source value is escaped.
                                ppsSql += string.Format("UPDATE tabSingleConvChKnob SET VoiceBuffering='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';"
                                    , EscapeSqlLiteral(ddr["DelayPlayVoiceMsg"])
                                    , zone.ID
                                    , kIndex
                                    );
                                break;
                            case (int)PelsaVan.ZoneData.EreceivingMode.高级转换:
                            case (int)PelsaVan.ZoneData.EreceivingMode.高级转换插话:
                                ppsSql += string.Format("UPDATE tabAdvancedConvChKnob SET VoiceBuffering='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';"
                                    , EscapeSqlLiteral(ddr["DelayPlayVoiceMsg"])
                                    , zone.ID
                                    , kIndex
                                    );
                                break;
                            case (int)PelsaVan.ZoneData.EreceivingMode.SmartTrunking232:
                                ppsSql += string.Format("UPDATE tabP25TrunkingSystemKnob SET VoiceBuffering='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';"
                                    , EscapeSqlLiteral(ddr["DelayPlayVoiceMsg"])
                                    , zone.ID
                                    , kIndex
                                    );
                                break;
                        }
                    }
                    // Stays empty when no row matched a zone, a mode and a handled case, and then
                    // no call is made.
                    if (!string.IsNullOrEmpty(ppsSql))
                    {
                        u4PPSRepository.ExeNonQuery(ppsSql);
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            //记录方式
            sql = "SELECT Ch_id,Mode FROM tabAlertModeSetting;";
            try
            {
                dt = u4Repository.ExcDataTable(sql);
                if (dt != null)
                {
                    ppsSql = string.Empty;
                    foreach (DataRow r in dt.Rows)
                    {
                        PelsaVan.ZoneData.Zone zone = null;
                        PelsaVan.ZoneData.ReceivingMode mode = null;
                        int kIndex = 0, zoneNo = 0;

                        // Same zone*100 + knob decoding as the voice buffering group, read from
                        // the Ch_id column.
                        int chId = Convert.ToInt32(r["Ch_id"]);
                        kIndex = chId % 100;
                        zoneNo = (chId - kIndex) / 100;

                        zone = zoneLst.Find(z => 
                            z.ZoneNo == zoneNo);
                        // Rows for zones missing from the target are dropped without failing the
                        // method.
                        if (zone == null) continue;

                        // The lambda parameter is named rr because r is already the outer DataRow.
                        mode = allRecevingMode.Find(rr => 
                            rr.ZoneID == zone.ID && rr.KnobIndex == kIndex);
                        if (mode == null) continue;
                        // Alert mode covers more knob kinds than voice buffering: besides the
                        // three knob tables it also updates multi-channel scan and all-band scan
                        // entries.
                        switch (mode.CurrentMode)
                        {
                            case (int)PelsaVan.ZoneData.EreceivingMode.单频转换:
                            case (int)PelsaVan.ZoneData.EreceivingMode.单频转换插话:
                                // The target value is the source Mode plus one, so 0 becomes 1 and
                                // 2 becomes 3. A null Mode makes Convert.ToInt32 throw and the
                                // method return false.
                                ppsSql += string.Format("UPDATE tabSingleConvChKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';"
                                    , Convert.ToInt32(r["Mode"]) + 1
                                    , zone.ID
                                    , kIndex
                                    );
                                break;
                            case (int)PelsaVan.ZoneData.EreceivingMode.高级转换:
                            case (int)PelsaVan.ZoneData.EreceivingMode.高级转换插话:
                                ppsSql += string.Format("UPDATE tabAdvancedConvChKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';"
                                    , Convert.ToInt32(r["Mode"]) + 1
                                    , zone.ID
                                    , kIndex
                                    );
                                break;
                            case (int)PelsaVan.ZoneData.EreceivingMode.SmartTrunking232:
                                ppsSql += string.Format("UPDATE tabP25TrunkingSystemKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';"
                                    , Convert.ToInt32(r["Mode"]) + 1
                                    , zone.ID
                                    , kIndex
                                    );
                                break;
                            // The three multi-channel scan variants all write to
                            // tabMultiChannelScan under the same zone and knob keys.
                            case (int)PelsaVan.ZoneData.EreceivingMode.多频段扫描:
                            case (int)PelsaVan.ZoneData.EreceivingMode.多频段扫描插话:
                            case (int)PelsaVan.ZoneData.EreceivingMode.多频段扫描SMART:
                                ppsSql += string.Format("UPDATE tabMultiChannelScan SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';"
                                    , Convert.ToInt32(r["Mode"]) + 1
                                    , zone.ID
                                    , kIndex
                                    );
                                break;
                            // The all-band scan mode writes to tabAllBandScanChKnob.
                            case (int)PelsaVan.ZoneData.EreceivingMode.全频段扫描:
                                ppsSql += string.Format("UPDATE tabAllBandScanChKnob SET AlertMode='{0}' WHERE ZoneID='{1}' AND KnobIndex='{2}';"
                                    , Convert.ToInt32(r["Mode"]) + 1
                                    , zone.ID
                                    , kIndex
                                    );
                                break;
                        }
                    }
                    // All alert updates collected above are sent in one batch.
                    if (!string.IsNullOrEmpty(ppsSql))
                    {
                        u4PPSRepository.ExeNonQuery(ppsSql);
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            // Reached only when every group either ran without exception or was skipped because
            // its source table was null.
            return true;
        }

        /// <summary>
        /// Converts a source value to text and doubles each single quote, so it stays inside the
        /// '...' literal it is placed in: a'b becomes a''b. Null and DBNull both become an empty
        /// string.
        /// </summary>
        private static string EscapeSqlLiteral(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

    }
}
