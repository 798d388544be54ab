/*
 * Tests the radio settings business against a profile database made anew for each test. xUnit
 * builds a new instance per test; the field initializer makes the profile from the template, and
 * Dispose deletes it. The Repository property opens that same file for raw reads and inserts, and
 * the business objects, built without a path, see what it writes, which many tests use to set up
 * rows. The model test also changes shared base data and InitSet.Instance, so it undoes them in a
 * finally block. The Table helper builds the grid-shaped tables that the frequency test saves.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using PelsaVan;
using PelsaVan.BaseData;
using PelsaVan.Business;
using PelsaVan.Business.OrgBusiness;
using PelsaVan.BusinessData;
using PelsaVan.Config;
using PelsaVan.DataRepository;
using PelsaVan.FilePath;
using PelsaVan.OrgData;
using PelsaVan.SignalingStandard;
using PelsaVan.ZoneData;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The radio settings business of PelsaVan (012), each test on a new profile made from the
    /// template as OrganizationBiz makes it.
    /// </summary>
    public sealed partial class PelsaVanBusinessTests : IDisposable
    {
        private readonly string db = PelsaVanTests.NewProfile(new OrganizationBiz());

        /// <summary>
        /// A new repository is made on each access, always on the same db path.
        /// </summary>
        private U4PPSDataRepository Repository
        {
            get { return new U4PPSDataRepository(db); }
        }

        /// <summary>
        /// xUnit calls this after each test, so no profile outlives its test.
        /// </summary>
        public void Dispose()
        {
            PelsaVanTests.DeleteProfile(db);
        }

        [Fact]
        public void FunctionEnable_FollowsTheFunctionListAndTheHardwareCode()
        {
            // VoiceCall is stored enabled, EmergencyCall is stored with Enable left at 0, and
            // VoiceCallToGSM is not stored; only the first reads as enabled.
            Repository.SaveFunctionList(new List<FunctionList> { new FunctionList { FunctionID = (int)U4Function.VoiceCall, Enable = 1 }, new FunctionList { FunctionID = (int)U4Function.EmergencyCall } });
            FunctionEnableBiz biz = new FunctionEnableBiz();
            Assert.True(biz.FunctionIsEnable(U4Function.VoiceCall));
            Assert.False(biz.FunctionIsEnable(U4Function.EmergencyCall));
            Assert.False(biz.FunctionIsEnable(U4Function.VoiceCallToGSM));

            // With no product code saved, Camera is off; after saving "cg", Camera and GPSEngine
            // read as on and BlueTooth stays off.
            Assert.False(biz.ProductIsEnable(ProductHardwareCode.Camera));
            Repository.Save(new PelsaVan.ManufactureData.MfgProductCode { ProductHardwareCode = "cg" });
            Assert.True(biz.ProductIsEnable(ProductHardwareCode.Camera));
            Assert.True(biz.ProductIsEnable(ProductHardwareCode.GPSEngine));
            Assert.False(biz.ProductIsEnable(ProductHardwareCode.BlueTooth));
        }

        [Fact]
        public void Model_NewModelGetsItsDatabasesAndTheNextNumber()
        {
            BaseDataRepository baseData = new BaseDataRepository();
            // A random eight-character suffix keeps the model name, and so its data folder, unique
            // for each run.
            string name = "T" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string folder = PathsManagement.GetDataDbPathFolder() + name;
            try
            {
                // Seeding ID 70 fixes the number the new model is expected to take: one past it,
                // 71.
                baseData.InsertModelNumberInfo(new ModelNumberInfo { ID = 70, ModelNumber = "before", DBFolderName = "before", Enbale = 1 });
                InitSet.Instance.Load(new SysStartParameter(new SysConfig()));
                string err = null;
                // The new model is made from the current manufacture and BSS database files, and
                // copies of both must appear in its own folder.
                Assert.True(new ModelBiz().CreateNewModelNumberByReadRadio(PathsManagement.GetU4MfgDbPathFullName(), PathsManagement.GetU4BSSDbPathFullName(), name, ref err));
                Assert.True(File.Exists(Path.Combine(folder, "U4MFG.db")) && File.Exists(Path.Combine(folder, "U4BSS.db")));
                ModelNumberInfo model = baseData.GetAllModelNumberInfo().Single(m => m.ModelNumber == name);
                Assert.Equal(new object[] { 71, name, 1 }, new object[] { model.ID, model.DBFolderName, model.Enbale });
            }
            finally
            {
                // Cleanup removes every model row from 70 up, the seeded one and the new one,
                // clears the loaded model list and deletes the folder, even after a failed
                // assertion.
                baseData.ExeNonQuery("delete from tabModelNumberInfo where ID >= 70;");
                InitSet.Instance.AllEnableModelNumbers = null;
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void CannedMessages_AreAddedListedChangedAndDeleted()
        {
            ConnedMessageBiz biz = new ConnedMessageBiz();
            string err = null;
            // The default message supplies the ID; only the content is set before adding.
            ConnedMessage message = biz.GetDefaultConnedMessage();
            message.Content = "On my way";
            Assert.True(biz.AddNewConnedMessage(message, ref err));
            // Content with an apostrophe is stored and read back unchanged.
            Assert.True(biz.AddNewConnedMessage(new ConnedMessage { Id = "m2", Content = "O'Neil here" }, ref err));
            message.Content = "Arrived";
            Assert.True(biz.UpdateConnedMessage(message, ref err));
            // The list shows the updated first message, then the second.
            Assert.Equal(new[] { "Arrived", "O'Neil here" }, biz.GetAllConnedMessage().Select(m => m.Content));
            Assert.True(biz.DeleteConnedMessage(message.Id, ref err));
            Assert.Equal("m2", biz.GetAllConnedMessage().Single().Id);

            // The grid's table numbers its rows and is saved back whole.
            DataTable table = biz.GetAllCannedMessage();
            // The grid table puts a row number, as text, before ID and content, so the one
            // remaining message reads "1", m2 and its content.
            Assert.Equal(new object[] { "1", "m2", "O'Neil here" }, table.Rows[0].ItemArray);
            table.Rows.Add(2, "m3", "Third");
            // Saving the table with the added row m3 leaves m2 and m3 stored.
            Assert.True(biz.SaveCannedMessage(table));
            Assert.Equal(new[] { "m2", "m3" }, biz.GetAllConnedMessage().Select(m => m.Id));

            Assert.True(biz.SaveTextMessage(new TextMessage { ID = "t", MaxLen = 140, IsAutoShow = 1 }));
            Assert.Equal(140, biz.GetTextMessage().MaxLen);
            // A new profile already holds a voice memo setting with a maximum of 198.
            Assert.Equal(198, biz.GetVoiceMemoSetting().MaxNumber);
        }

        [Fact]
        public void ManualAcks_AreAddedListedChangedAndDeleted_WithTheirKeepTime()
        {
            ManualAckSettingBiz biz = new ManualAckSettingBiz();
            string err = null;
            // With no acks stored, the highest ID is 0.
            Assert.Equal(0, biz.GetMaxManualAckId());
            Assert.True(biz.AddDispathCenterManualAck(new DispathCenterManualAck { ID = 1, Text = "Yes" }, ref err));
            Assert.True(biz.AddDispathCenterManualAck(new DispathCenterManualAck { ID = 5, Text = "No" }, ref err));
            Assert.True(biz.UpdateDispathCenterManualAck(new DispathCenterManualAck { ID = 1, Text = "OK" }, ref err));
            // IDs 1 and 5 give 5, the highest ID, not the count.
            Assert.Equal(5, biz.GetMaxManualAckId());
            Assert.Equal(new[] { "1:OK", "5:No" }, biz.GetDispathCenterManualAckList().Select(a => a.ID + ":" + a.Text));
            Assert.True(biz.DeleteDispathCenterManualAck(5, ref err));
            // After 5 is deleted, the grid table holds a single row, every value a string.
            Assert.Equal(new object[] { "1", "1", "OK" }, biz.GetAllDispathCenterManualAck().Rows.Cast<DataRow>().Single().ItemArray);

            Assert.True(biz.SaveManualACKKeepTime(30));
            Assert.Equal(30, biz.GetManualACKKeepTime());
        }

        [Fact]
        public void Protocols_OfEachKindAreSavedAndReadBack()
        {
            ProtocolBiz biz = new ProtocolBiz();
            AllProtocolParam all = new AllProtocolParam
            {
                ProtocolSettingList = new List<ProtocolSetting>(),
                TwoToneList = new List<TwoTone> { new TwoTone { ID = "p1", Pretime = 700 } },
                FiveToneList = new List<FiveTone> { new FiveTone { ID = "p2", FreqSetID = 3 } },
                FiveToneFreqSetList = new List<FiveToneFreqSets> { new FiveToneFreqSets { ID = "p2", Freq15 = 11240 } },
                FiveToneRepeaterSettingList = new List<FiveToneRepeaterSetting> { new FiveToneRepeaterSetting { ID = "p2", ToneDigit5 = 9 } },
                DMRList = new List<DMR> { new DMR { ID = "p3", TXPreFrames = 4 } },
                DMRRepeaterList = new List<DMRRepeater> { new DMRRepeater { ID = "p3", TimeSlot = 2 } },
                MDCUDCList = new List<MDCUDC> { new MDCUDC { ID = "p4", SignallingActivityTimeout = 250 } },
                MDCRepeaterList = new List<MDCRepeater> { new MDCRepeater { ID = "p4" } },
                P25List = new List<P25> { new P25 { ID = "p5", TXPreTime = 80 } },
                P25TList = new List<P25T> { new P25T { ID = "p6", RfssRspWaitTimeout = 900 } },
            };
            // Setting i gets ID "p" plus i+1 and number i+1, so p1 is TwoTone, p2 five/six tone,
            // p3 DMR, p4 MDC1200, p5 P25C and p6 P25T, matching the IDs of the detail lists above.
            ProtocolType[] types = { ProtocolType.TwoTone, ProtocolType.FiveSixTone, ProtocolType.DMR, ProtocolType.MDC1200, ProtocolType.P25C, ProtocolType.P25T };
            for (int i = 0; i < types.Length; i++)
                all.ProtocolSettingList.Add(new ProtocolSetting { ID = "p" + (i + 1), ProtocolNo = i + 1, ProtocolName = types[i].ToString(), ProtocolType = (int)types[i] });
            Assert.True(biz.SaveProtocol(all));

            Assert.Equal(700, biz.GetTwoTone("p1").Pretime);
            Assert.Equal(3, biz.GetFiveTone("p2").FreqSetID);
            Assert.Equal(11240, biz.GetFiveToneFreqSets("p2").Freq15);
            Assert.Equal(9, biz.GetFiveToneRepeaterSetting("p2").ToneDigit5);
            Assert.Equal(4, biz.GetDMR("p3").TXPreFrames);
            Assert.Equal(2, biz.GetDMRRepeater("p3").TimeSlot);
            Assert.Equal(250, biz.GetMDCUDC("p4").SignallingActivityTimeout);
            Assert.Equal("p4", biz.GetMDCRepeater("p4").ID);
            Assert.Equal(80, biz.GetP25("p5").TXPreTime);
            Assert.Equal(900, biz.GetP25T("p6").RfssRspWaitTimeout);
            // A known ID gives its type; an unknown one gives ProtocolType.None.
            Assert.Equal(ProtocolType.DMR, biz.GetProtocolTypeByID("p3"));
            Assert.Equal(ProtocolType.None, biz.GetProtocolTypeByID("absent"));
            Assert.Equal(new[] { "p4" }, biz.GetProtocolSettingByType(ProtocolType.MDC1200).Select(p => p.ID));
            Assert.Equal("C", biz.GetProtocolMode().CommraldafenMode);
            // The defaults stay: a second save keeps them and drops the settings no longer given.
            Assert.Equal(600, biz.GetTwoTone("000000000000").Pretime);
            // The second save passes only p1 and its TwoTone row, with every other list empty.
            Assert.True(biz.SaveProtocol(new AllProtocolParam { ProtocolSettingList = all.ProtocolSettingList.Take(1).ToList(), TwoToneList = all.TwoToneList, FiveToneList = new List<FiveTone>(), FiveToneFreqSetList = new List<FiveToneFreqSets>(), FiveToneRepeaterSettingList = new List<FiveToneRepeaterSetting>(), DMRList = new List<DMR>(), DMRRepeaterList = new List<DMRRepeater>(), MDCUDCList = new List<MDCUDC>(), MDCRepeaterList = new List<MDCRepeater>(), P25List = new List<P25>(), P25TList = new List<P25T>() }));
            // DMR p3 is gone after it, while the row 000000000000 still has Pretime 600.
            Assert.Null(biz.GetDMR("p3"));
            Assert.Equal(600, biz.GetTwoTone("000000000000").Pretime);
        }

        [Fact]
        public void ChannelProtocols_UpdateTheDefaults_AndRebuildTheFiveToneAddressOfTheAllGroup()
        {
            // The all-group gets the address '11111' under protocol value 2, which the last line
            // reads back as FiveSixTone.
            Repository.ExeNonQuery("insert into tabGroupAddress values ('0000000000000000', 2, '11111', '', '');");
            ChannelProtocolBiz biz = new ChannelProtocolBiz();
            TwoTone twoTone = biz.GetTwoToneSignaling();
            // The template's two-tone setting has Tone1TxDuration 1000.
            Assert.Equal(1000, twoTone.Tone1TxDuration);
            twoTone.Pretime = 650;
            FiveToneFreqSets freqSets = new FiveToneFreqSets { ID = "000000000000", GroupToneIdx = 10 };
            // Every other signaling entity is passed back as read; only Pretime 650 and
            // GroupToneIdx 10 are new.
            Assert.True(biz.UpdateAllEntitys(biz.GetCDCSSSignaling(), biz.GetCTCSSSignaling(), twoTone, biz.GetFiveTone(), freqSets, biz.GetFiveToneRepeaterSetting(),
                biz.GetMDCUDC(), biz.GetMDCRepeater(), biz.GetDMR(), biz.GetDMRRepeater(), biz.GetP25(), biz.GetP25T()));
            Assert.Equal(650, biz.GetTwoToneSignaling().Pretime);
            Assert.Equal(10, new ProtocolBiz().GetFiveToneFreqSets("000000000000").GroupToneIdx);
            // After the update the all-group's address reads "AAAAA" instead of "11111", so the
            // update rewrites it from the saved five-tone settings.
            Assert.Equal("AAAAA", Repository.GetGroupAddressByIDProtocolType("0000000000000000", (int)ProtocolType.FiveSixTone).Address);
        }

        [Fact]
        public void Channels_AreCreatedReadChangedAndDeleted()
        {
            IChannelBiz biz = BizFactory.CreateChannelBiz();
            // The default entity supplies the channel ID that adv refers to.
            Channel channel = biz.GetEntityDefault();
            channel.Name = "Ops";
            ChannelAdvInfo adv = new ChannelAdvInfo { ChannelID = channel.ID, FirstProtocol = (int)ProtocolType.DMR, FirstSaType = 1, SecondProtocol = -1 };
            List<Group> groups = biz.GetAllGroups();
            string err = null;
            Assert.True(biz.NewChannel(channel, adv, new ChannelGroups { channel = channel, lstGroup = groups }, ref err));

            // Name and AudioSquelch come back; 6 is the default entity's AudioSquelch.
            Assert.Equal(new[] { "Ops", "6" }, new[] { biz.GetEntityByID(channel.ID).Name, biz.GetEntityByID(channel.ID).AudioSquelch.ToString() });
            Assert.Equal(ProtocolType.DMR, (ProtocolType)biz.GetAdvEntityByID(channel.ID).FirstProtocol);
            // The channel's groups, without the all-group.
            Assert.Equal(new[] { "Group1" }, biz.GetGroupsByChannelID(channel.ID).lstGroup.Select(g => g.GroupName));
            // No member belongs to Group1 in a new profile.
            Assert.Equal(0, biz.GetNumOfMembers("0000000000000001"));
            List<SAType> saTypes = null;
            // With one DMR channel the protocol list reads DMR then None, and the SA type list
            // filled through ref reads CTCSS then None.
            Assert.Equal(new[] { "DMR", "None" }, biz.GetAllChannelProtocolConst(ref saTypes).Select(t => t.ToString()));
            Assert.Equal(new[] { "CTCSS", "None" }, saTypes.Select(t => t.ToString()));
            Assert.Equal(new[] { channel.ID }, biz.GetChannelByChannelFirstSecondProtocol().Select(c => c.ID));
            Assert.Equal(new[] { (int)ProtocolType.DMR }, new ChannelProtocolBiz().GetAllProtocolsForAllChannels().Select(p => p.ProtocolType));

            channel.Name = "Ops 2";
            adv.FirstProtocol = (int)ProtocolType.TwoTone;
            // The update switches the first protocol to TwoTone and keeps only the first group of
            // the list; afterwards the channel lists no groups and is no longer found by protocol.
            Assert.True(biz.UpdateChannel(channel, adv, new ChannelGroups { channel = channel, lstGroup = groups.Take(1).ToList() }, ref err));
            Assert.Equal("Ops 2", biz.GetEntityByID(channel.ID).Name);
            Assert.Empty(biz.GetGroupsByChannelID(channel.ID).lstGroup);
            Assert.Empty(biz.GetChannelByChannelFirstSecondProtocol());
            // The name lookup leaves out the channel whose ID is given: 0 rows for the channel's
            // own ID, 1 for any other ID.
            Assert.Equal(0, biz.GetOtherChannelByName("Ops 2", channel.ID).Rows.Count);
            Assert.Equal(1, biz.GetOtherChannelByName("Ops 2", "other").Rows.Count);

            // Deleting the channel also removes its channel-group rows.
            Assert.True(biz.DeleteChannelById(channel.ID, ref err));
            Assert.Null(biz.GetEntityByID(channel.ID));
            Assert.Empty(biz.GetAllChannelGroups());
        }

        /// <summary>
        /// DataColumn defaults to string, so each cell of these tables is text whatever was added;
        /// the control channel read-back below shows "1" and "852000000".
        /// </summary>
        private static DataTable Table(params string[] columns)
        {
            DataTable dt = new DataTable();
            foreach (string column in columns)
                dt.Columns.Add(column);
            return dt;
        }

        [Fact]
        public void Frequencies_AndTrunkingSystemsAreSavedAndReadBack()
        {
            FreqBiz biz = new FreqBiz();
            // An empty query gives a table without columns: the grid's tables are made as these.
            DataTable freqs = Table("FreqID", "Name", "RxFreq", "TxFreq", "RxBandWidth", "TxBandWidth");
            // Frequencies go in as text in the table, and GetConFreqById returns them as numbers:
            // 150000000 and 155000000 for f1.
            freqs.Rows.Add("f1", "Low", 150000000, 155000000, 1, 2);
            Assert.True(biz.SaveConvFreq(freqs));
            ConventionalFreq freq = biz.GetConFreqById("f1");
            Assert.Equal(new object[] { "Low", 150000000, 155000000, 1, 2 }, new object[] { freq.Name, freq.RxFreq, freq.TxFreq, freq.RxBandWidth, freq.TxBandWidth });

            DataTable systems = Table("ID", "Name");
            systems.Rows.Add("s1", "North");
            DataTable controls = Table("P25TrunkingID", "ID", "RxFreq", "TxFreq");
            // Control channels for s1 and s2 are saved, although only s1 is in the systems table.
            controls.Rows.Add("s1", 1, 851000000, 806000000);
            controls.Rows.Add("s2", 1, 852000000, 807000000);
            DataTable sites = Table("P25TrunkingID", "ID", "Name");
            sites.Rows.Add("s1", 1, "Hill");
            Assert.True(biz.SaveP25TAndControlCH(systems, controls, sites));
            Assert.Equal("North", biz.GetP25TrunkingById("s1").Name);
            // s2's one control channel comes back with every value as text; s3 has none, so its
            // table is empty.
            Assert.Equal(new object[] { "s2", "1", "852000000", "807000000" }, biz.GetP25TControlCHOfTrunkingSystem("s2").Rows.Cast<DataRow>().Single().ItemArray);
            Assert.Empty(biz.GetP25TControlCHOfTrunkingSystem("s3").Rows);
            Assert.Equal("Hill", biz.GetP25TrunkingSiteOfTrunkingSystem("s1").Rows[0]["Name"]);
        }

        [Fact]
        public void ProfileList_ShowsEachProfileOfTheFolderWithItsBands()
        {
            // A dual-band product code with band types 2 and 1 is what the list shows as "UHF +
            // VHF".
            Repository.Save(new PelsaVan.ManufactureData.MfgProductCode { RFBandSingleDual = "D", RFFirstBandTypeID = 2, RFSecondBandTypeID = 1 });
            using (TempFolder folder = new TempFolder())
            {
                // The profile copied as a.db gives the single row; b.txt gives none.
                File.Copy(db, folder.File("a.db"));
                File.WriteAllText(folder.File("b.txt"), "");
                DataRow row = new ProfileManageDataRepository().GetAllOrgOrRadioList(folder.Path).Rows.Cast<DataRow>().Single();
                // The ID is the source profile's file name, not "a", while the path is the copy's;
                // OrgStep reads "0".
                Assert.Equal(new[] { Path.GetFileNameWithoutExtension(db), "UHF + VHF", "0", folder.File("a.db") }, new[] { row["ID"], row["BandType"], row["OrgStep"], row["DBFileAbsolutePath"] });
            }
            // A folder that does not exist gives null rather than an empty table.
            Assert.Null(new ProfileManageDataRepository().GetAllOrgOrRadioList(db + ".absent"));
        }
    }
}
