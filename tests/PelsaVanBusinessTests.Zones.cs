/*
 * Covers zones with their 16 knob positions, knob functions, the TDMA repeater, the voice call,
 * emergency and image message settings, and member addresses and protocols. The NewZone helper
 * builds one complete zone in memory; a test may change its lists before Save passes all six of
 * them to a single ZoneBiz.SaveZoneData call. Reads then come back through GetZoneAllInfoByZoneId
 * and its out parameters. Some tests first add channels through the channel business or insert
 * rows with raw SQL, because zone checks and listings look at stored channels, groups and group
 * addresses.
 */
using System.Collections.Generic;
using System.Linq;
using PelsaVan.Business;
using PelsaVan.OrgData;
using PelsaVan.SignalingStandard;
using PelsaVan.ZoneData;
using RenleVik.Properties;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Zones, knob functions, TDMA repeaters, voice calls and member protocols.
    /// </summary>
    public sealed partial class PelsaVanBusinessTests
    {
        /// <summary>
        /// A zone whose 16 knob positions use: 0 a multi-channel scan, 1 an all-band scan, 2 P25
        /// trunking groups, the others a single channel each.
        /// </summary>
        private sealed class NewZone
        {
            /// <summary>
            /// The fields are public and mutable so a test can drop or edit knob rows before
            /// calling Save.
            /// </summary>
            public Zone Zone;
            public List<ReceivingMode> Modes;
            public List<SingleChannel> Singles;
            public List<AllBandScan> AllBand;
            public List<MultiChannelScan> Multi;
            public List<P25TKnobGroup> P25;

            public NewZone(string id, string name)
            {
                Zone = new Zone { ID = id, ZoneNo = 1, Name = name };
                ReceivingModeType[] types = { ReceivingModeType.NormalScan, ReceivingModeType.FreeScan, ReceivingModeType.TrunkingTGScan };
                // Knob i takes types[i] for i below 3 and SelectiveCall for knobs 3 to 15; every
                // mode is named "CH" plus its index, so knob 15 is "CH15".
                Modes = Enumerable.Range(0, 16).Select(i => new ReceivingMode { ZoneID = id, KnobIndex = i, SupportedMode = i < 3 ? types[i] : ReceivingModeType.SelectiveCall, ChannelName = "CH" + i }).ToList();
                // Range(3, 13) yields knobs 3 through 15, one single channel each, named c3 to
                // c15, all with the same default PTT group.
                Singles = Enumerable.Range(3, 13).Select(i => new SingleChannel { ZoneID = id, KnobIndex = i, ChannelID = "c" + i, DefaultPTTGroupID = "0000000000000001" }).ToList();
                // The multi-channel scan on knob 0 gives c3 first priority and a dwell time of 7,
                // the value read back later.
                Multi = new List<MultiChannelScan> { new MultiChannelScan { ZoneID = id, KnobIndex = 0, FirstPriorityCH = "c3", DwellTime = 7 } };
                AllBand = new List<AllBandScan> { new AllBandScan { ZoneID = id, KnobIndex = 1 } };
                P25 = new List<P25TKnobGroup> { new P25TKnobGroup { ZoneID = id, KnobIndex = 2, P25TrunkingID = "s1", GroupID = "g1" } };
            }

            public bool Save()
            {
                // A new ZoneBiz is made on each call, and the result is what SaveZoneData reports
                // for all six lists together.
                return new ZoneBiz().SaveZoneData(Zone, Modes, Singles, AllBand, Multi, P25);
            }
        }

        [Fact]
        public void Zones_AreSavedWithTheirKnobPositions_ReadBackWhole_AndDeleted()
        {
            ZoneBiz biz = new ZoneBiz();
            NewZone zone = new NewZone("z1", "North");
            // A mode of another zone is left out.
            zone.Modes.Add(new ReceivingMode { ZoneID = "other", KnobIndex = 0, SupportedMode = ReceivingModeType.SelectiveCall });
            // Seventeen modes are passed, and the read below finds 16, none of them the mode for
            // zone "other".
            Assert.True(zone.Save());

            Zone read;
            List<ReceivingMode> readModes;
            List<SingleChannel> readSingles;
            List<MultiChannelScan> readMulti;
            List<AllBandScan> readAllBand;
            List<P25TKnobGroup> readP25;
            biz.GetZoneAllInfoByZoneId("z1", out read, out readModes, out readSingles, out readMulti, out readAllBand, out readP25);
            Assert.Equal("North", read.Name);
            Assert.Equal(16, readModes.Count);
            // Each mode is stored as the mode in use.
            Assert.All(readModes, r => Assert.Equal((int)r.SupportedMode, r.CurrentMode));
            // CH15 at index 15 shows the modes come back in knob order.
            Assert.Equal("CH15", readModes[15].ChannelName);
            // The single channels read back are exactly knobs 3 to 15.
            Assert.Equal(Enumerable.Range(3, 13), readSingles.Select(s => s.KnobIndex));
            Assert.Equal(7, readMulti.Single().DwellTime);
            Assert.Equal(1, readAllBand.Single().KnobIndex);
            Assert.Equal("g1", readP25.Single().GroupID);
            // These two tables expose the trunking system ID and the group ID of the stored P25
            // knob group.
            Assert.Equal("s1", biz.GetTInP25TKnobGroup().Rows[0]["P25TrunkingID"]);
            Assert.Equal("g1", biz.GetGInP25TKnobGroup().Rows[0]["GroupID"]);
            Assert.Equal(new[] { "North" }, biz.GetAllZones().Select(z => z.Name));

            // A selective-call position needs a stored channel and PTT group; a mode without its knob row is not stored.
            List<ReceivingMode> firstModes = zone.Modes.Take(4).ToList();
            // The first four modes are knobs 0 to 3, so knob 3 is the only selective call checked.
            // Its channel c3 is not stored yet, which gives false. Inserting c3 gives true, and
            // clearing the PTT group gives false again.
            Assert.False(biz.CheckZoneData(zone.Zone, firstModes, zone.Singles, zone.Multi, zone.AllBand));
            Repository.ExeNonQuery("insert into tabChannel (ID, Name) values ('c3', 'Ch3');");
            Assert.True(biz.CheckZoneData(zone.Zone, firstModes, zone.Singles, zone.Multi, zone.AllBand));
            zone.Singles[0].DefaultPTTGroupID = "";
            Assert.False(biz.CheckZoneData(zone.Zone, firstModes, zone.Singles, zone.Multi, zone.AllBand));
            // Removing knob 3's single channel and saving leaves 15 modes, so knob 3's mode is not
            // stored without its knob row.
            zone.Singles.RemoveAt(0);
            Assert.True(zone.Save());
            biz.GetZoneAllInfoByZoneId("z1", out read, out readModes, out readSingles, out readMulti, out readAllBand, out readP25);
            Assert.Equal(15, readModes.Count);

            // A zone name is taken once.
            Assert.False(biz.CheckZoneName(new Zone { ID = "z2", Name = "North" }));
            // A zone's own name does not count against it, so z1 may keep "North".
            Assert.True(biz.CheckZoneName(zone.Zone));

            string err = null;
            // After deletion the zone reads as null and each list comes back empty rather than
            // null, which lets them be concatenated below.
            Assert.True(biz.DeleteZone("z1", ref err));
            biz.GetZoneAllInfoByZoneId("z1", out read, out readModes, out readSingles, out readMulti, out readAllBand, out readP25);
            Assert.Null(read);
            Assert.Empty(readModes.Cast<object>().Concat(readSingles).Concat(readMulti).Concat(readAllBand).Concat(readP25));
        }

        [Fact]
        public void ZoneChannels_OfTheDigitalAndMdcProtocolsAreListedWithTheirGroups()
        {
            // The saved zone refers to c3 to c15, but only c3 (DMR) and c4 (TwoTone) are created
            // by the loop below, both receiving every group.
            Assert.True(new NewZone("z1", "North").Save());
            ZoneBiz biz = new ZoneBiz();
            IChannelBiz channels = BizFactory.CreateChannelBiz();
            string err = null;
            List<Group> groups = channels.GetAllGroups();
            foreach (int i in new[] { 3, 4 })
            {
                Channel channel = new Channel { ID = "c" + i, Name = "Ch" + i };
                ChannelAdvInfo adv = new ChannelAdvInfo { ChannelID = channel.ID, FirstProtocol = i == 3 ? (int)ProtocolType.DMR : (int)ProtocolType.TwoTone, SecondProtocol = -1 };
                Assert.True(channels.NewChannel(channel, adv, new ChannelGroups { channel = channel, lstGroup = groups }, ref err));
            }
            // Group1 gets an address with protocol value 4; the filtered group listing at the end
            // relies on it.
            Repository.ExeNonQuery("insert into tabGroupAddress values ('0000000000000001', 4, '9', '', '');");

            // Only c3 is listed, as zone ID, zone number, zone name, knob index, channel ID and
            // channel name, every value a string, so zone 1 and knob 3 read as "1" and "3"; the
            // TwoTone channel c4 is not listed.
            System.Data.DataRow row = biz.GetAllZoneChannelWithMdcDvoaDmrP25c().Rows.Cast<System.Data.DataRow>().Single();
            Assert.Equal(new object[] { "z1", "1", "North", "3", "c3", "Ch3" }, row.ItemArray);
            // The zone lookup by channel still finds c4, so it is not limited to those protocols.
            Assert.Equal("North", biz.GetZoneByChannelID("c4").Name);
            // Unfiltered, c3 shows both the all-group and Group1.
            Assert.Equal(new[] { "All", "Group1" }, biz.GetGroupInfoByChannelID("c3").Select(g => g.GroupName));
            // A channel with advanced info keeps the groups with an address of those protocols.
            Assert.Equal(new[] { "Group1" }, biz.GetGroupInfoListByChannelIDWhenAdvThenOnlyMdcDvoaDmrP25C("c3").Select(g => g.GroupName));
        }

        [Fact]
        public void KnobFunctions_AreMadeForEachPosition_SavedAndReadBack()
        {
            ZoneKnobFuncBiz biz = new ZoneKnobFuncBiz();
            // Init gives one function for each knob, 0 to 15, for zone z1 without storing them, as
            // the null for knob 6 at the end shows.
            List<ZoneKnobFunc> funcs = biz.InitAllZoneKnobFunc("z1");
            Assert.Equal(Enumerable.Range(0, 16), funcs.Select(f => f.KnobIndex));
            funcs[5].GPSInformID = "gps1";
            Assert.True(biz.SaveZoneKnob(funcs[5]));
            funcs[5].GPSInformID = "gps2";
            // The second save of knob 5 overwrites the first, leaving one stored row, with gps2.
            Assert.True(biz.SaveZoneKnob(funcs[5]));
            Assert.Equal("gps2", biz.GetZoneKnobFuncByIDAndIndex("z1", 5).GPSInformID);
            Assert.Single(biz.GetZoneKnobFuncById("z1"));
            Assert.Null(biz.GetZoneKnobFuncByIDAndIndex("z1", 6));
        }

        [Fact]
        public void TdmaRepeater_IsSavedAndReadBack_AndItsZonesNeedAMixedRepeater()
        {
            TDMARepeaterBiz biz = new TDMARepeaterBiz();
            // The default entity carries alert threshold 30, missing times 5, ack wait 10 and
            // notify times 3, which the save keeps; only RRZoneNo is set.
            TDMARepeater repeater = biz.GetDefaultTdmaRepeaterEntity();
            repeater.RRZoneNo = "3";
            string err = null;
            Assert.True(biz.SaveTdmaRepeater(repeater, ref err));
            TDMARepeater read = biz.GetTdmaRepeaterEntity();
            Assert.Equal(new object[] { 30, 5, 10, 3, "3" }, new object[] { read.AlertThreshold, read.MissingTimes, read.AckWaitTimeOut, read.RRNotifyTimes, read.RRZoneNo });

            // One zone, one transmit mode of repeater type, and its repeater-mode row with
            // RepeaterType 1.
            Repository.ExeNonQuery("insert into tabZone_New values ('z1', 1, 'North', '');insert into tabTransmitMode values ('t1', 'Rep', " + (int)TransmitModeType.Repeater + ");insert into tabRepeaterMode (TransmitModeID, RepeaterType) values ('t1', 1);");
            // With RepeaterType 1 no zone is listed; after the update to 3 the zone z1 is listed.
            Assert.Empty(biz.GetRepeaterModeZoneList());
            Repository.ExeNonQuery("update tabRepeaterMode set RepeaterType = 3;");
            Assert.Equal("z1", biz.GetRepeaterModeZoneList().Single().ID);
        }

        [Fact]
        public void VoiceCallEmergencyAndImageSettings_AreSavedAndReadBack()
        {
            VoiceCallBiz biz = new VoiceCallBiz();
            string err = null;
            // A new profile has no voice call row, so the first read gives null and the setting is
            // added before it is updated.
            Assert.Null(biz.GetVoiceCallEntity(ref err));
            Assert.True(biz.AddNewVoiceCallSetting(new VoiceCall { SettingID = 1, CallTimeLimitOption = 3, UserDefineCallTimeLimit = 45 }, ref err));
            VoiceCall call = biz.GetVoiceCallEntity(ref err);
            call.NPPOnOff = 1;
            Assert.True(biz.UpdateVoiceCallSetting(call, ref err));
            // Option 3 and limit 45 from the add survive the update that only set NPPOnOff.
            Assert.Equal(new[] { 3, 45, 1 }, new[] { biz.GetVoiceCallEntity(ref err).CallTimeLimitOption, biz.GetVoiceCallEntity(ref err).UserDefineCallTimeLimit, biz.GetVoiceCallEntity(ref err).NPPOnOff });

            // The emergency contact is group 0000000000000001, which GetGroupByID resolves to
            // Group1 below.
            Assert.True(biz.AddNewEmergencySetting(new EmergencySetting { ID = "1", EmgType = 1, ContactType = 0, ContactID = "0000000000000001" }, ref err));
            EmergencySetting emergency = biz.GetEmergencyCallEntity(ref err);
            emergency.HotMicLength = 20;
            Assert.True(biz.UpdateEmergencySetting(emergency, ref err));
            Assert.Equal(20, biz.GetEmergencyCallEntity(ref err).HotMicLength);
            Assert.Equal("Group1", biz.GetGroupByID(biz.GetEmergencyCallEntity(ref err).ContactID).GroupName);

            // Image message "1" exists in a new profile, with the default's available time.
            ImageMessage image = biz.GetImageMessageByID("1");
            Assert.Equal(biz.GetDefaultImageMessage().AvailableTime, image.AvailableTime);
            image.ShowPercent = 50;
            Assert.True(biz.UpdateImageMessage(image, ref err));
            Assert.Equal(50, biz.GetImageMessageByID("1").ShowPercent);
        }

        [Fact]
        public void MemberAddresses_AreSavedAndReadBack_AndTheSameCodeIsRefused()
        {
            MemberProtocolIsnBiz biz = new MemberProtocolIsnBiz();
            // A new profile holds exactly one member, which Single asserts.
            Member me = biz.GetAllMembers().Single();
            string err = null;
            List<MemberAddress> addresses = new List<MemberAddress> { new MemberAddress { MemberID = me.ID, Protocoltype = ProtocolType.TwoTone, Address = "12" }, new MemberAddress { MemberID = me.ID, Protocoltype = ProtocolType.DMR, Address = "7" } };
            Assert.True(biz.SaveMemberAddress(addresses, ref err));
            // Addresses come back in the order saved, flattened as protocol name and address.
            Assert.Equal(new[] { "TwoTone:12", "DMR:7" }, biz.GetAllMemberAddress().Select(a => a.Protocoltype + ":" + a.Address));

            List<MemberAddress> same;
            // Two different protocol and address pairs give no clash.
            Assert.False(biz.CheckHasSameAddress(biz.GetAllMembers(), addresses, out same, ref err));
            addresses.Add(new MemberAddress { MemberID = me.ID, Protocoltype = ProtocolType.DMR, Address = "7" });
            // A second DMR 7 for the same member is a clash: true, with err set to the
            // ExistSameCode key.
            Assert.True(biz.CheckHasSameAddress(biz.GetAllMembers(), addresses, out same, ref err));
            Assert.Equal(LKeyU4.P_18_ExistSameCode, err);
            List<string> taken;
            // The member address TwoTone 12 matches the group address TwoTone 12, so the check is
            // true and the address is in taken.
            Assert.True(biz.CheckAddressIfExist(addresses, new List<GroupAddress> { new GroupAddress { Protocoltype = ProtocolType.TwoTone, Address = "12" } }, out taken));
            Assert.Equal(new[] { "12" }, taken);

            // The protocols of the channels that receive the member's groups.
            Repository.ExeNonQuery(string.Format("insert into tabGroupMembers values ('l1', '0000000000000001', '{0}');", me.ID));
            // Channel c1 uses DMR and receives group 0000000000000001, which the member has just
            // joined, so the member's only protocol is DMR.
            Channel channel = new Channel { ID = "c1", Name = "Ch1" };
            Assert.True(BizFactory.CreateChannelBiz().NewChannel(channel, new ChannelAdvInfo { ChannelID = "c1", FirstProtocol = (int)ProtocolType.DMR, SecondProtocol = -1 },
                new ChannelGroups { channel = channel, lstGroup = new List<Group> { new Group { GroupID = "0000000000000001" } } }, ref err));
            Assert.Equal(new[] { (int)ProtocolType.DMR }, biz.GetAllMemberProtocols().Single().MemberProtocolList.Select(p => p.ProtocolType));
        }
    }
}
