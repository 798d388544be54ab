/*
 * End-to-end tests for the web user controls. A WebHost fixture starts the web application in a
 * mono child process on a free loopback port and returns a page's text with tags stripped. xUnit
 * builds one WebHost per test class and shares it among the tests, but makes a new test instance,
 * and so a new profile database, for each test and deletes it in Dispose. Each test stores data
 * through the business classes or direct SQL, then fetches a page bound to that profile and looks
 * for expected text fragments.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Data;
using System.Linq;
using PelsaVan.Business;
using PelsaVan.Business.OrgBusiness;
using PelsaVan.BusinessData;
using PelsaVan.DataRepository;
using PelsaVan.OrgData;
using PelsaVan.SignalingStandard;
using PelsaVan.ZoneData;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The ASP.NET host of stubs/aspnet serving the example application bin/web, as the README
    /// starts it; it runs for the tests of one class.
    /// </summary>
    public sealed class WebHost : IDisposable
    {
        /// <summary>
        /// The mono child process, which Dispose kills.
        /// </summary>
        private readonly Process host;
        /// <summary>
        /// Base address ending in a slash, so page paths are appended to it directly.
        /// </summary>
        private readonly string url;

        public WebHost()
        {
            // Binding to port 0 makes the OS choose a free loopback port, which is read back and
            // released so the child process can bind it.
            System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // The arguments are the quoted paths of aspnet.exe and of the web folder under the
            // test's base directory, then the port. Standard output is redirected so the readiness
            // line can be read.
            host = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\" {2}", Path.Combine(bin, "aspnet.exe"), Path.Combine(bin, "web"), port)) { UseShellExecute = false, RedirectStandardOutput = true });
            // ReadLine blocks until the host writes its first line, and the constructor throws
            // unless that line starts with "Serving", so no test runs against a server that is not
            // yet listening.
            Assert.StartsWith("Serving", host.StandardOutput.ReadLine());
            url = "http://127.0.0.1:" + port + "/";
        }

        /// <summary>
        /// The text of the page that shows the control bound to the profile, tags left out and
        /// spaces folded.
        /// </summary>
        public string Show(string page, string db)
        {
            using (WebClient client = new WebClient { Encoding = System.Text.Encoding.UTF8 })
            {
                // The page argument already carries a query string, such as
                // "Default.aspx?control=X", so the profile is appended with "&" and escaped as a
                // query value.
                string html = client.DownloadString(url + page + "&db=" + Uri.EscapeDataString(db));
                // Each tag becomes a space rather than nothing, so adjacent cells stay apart:
                // "<td>5</td><td>Team</td>" turns into " 5 Team " after whitespace folding.
                // Entities are decoded only after tags are gone, and every run of whitespace
                // becomes one space, which is what lets the assertions match single-spaced
                // phrases.
                return System.Text.RegularExpressions.Regex.Replace(WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Replace(html, "<[^>]*>", " ")), @"\s+", " ");
            }
        }

        public void Dispose()
        {
            // Kill, then wait for exit, so the port and process are released before the fixture is
            // finished.
            host.Kill();
            host.WaitForExit();
        }
    }

    /// <summary>
    /// The web user controls (003) in their host, each on a profile made from the template with
    /// data saved through the 012 Business classes.
    /// </summary>
    public sealed class WebAppNewUserControlTests : IClassFixture<WebHost>, IDisposable
    {
        private readonly WebHost web;
        /// <summary>
        /// The field initializer runs once per test, because xUnit constructs a fresh instance for
        /// each test, so no two tests share a profile.
        /// </summary>
        private readonly string db = PelsaVanTests.NewProfile(new OrganizationBiz());

        public WebAppNewUserControlTests(WebHost web)
        {
            this.web = web;
        }

        public void Dispose()
        {
            // Removes the profile created for this test once the test has finished.
            PelsaVanTests.DeleteProfile(db);
        }

        private string Show(string control)
        {
            return web.Show("Default.aspx?control=" + control, db);
        }

        [Fact]
        public void MessageSettings_ShowTheCannedTextImageAndOtaMessages()
        {
            // Receives an error message from the calls that take it by ref.
            string err = null;
            ConnedMessageBiz messages = new ConnedMessageBiz();
            Assert.True(messages.AddNewConnedMessage(new ConnedMessage { Id = "m1", Content = "On my way" }, ref err));
            Assert.True(messages.SaveTextMessage(new TextMessage { ID = "1", MaxLen = 140 }));
            string text = Show("TextMessageSetting");
            Assert.Contains("8-1 Canned message", text);
            Assert.Contains("On my way", text);
            Assert.Contains("Maximum length: 140", text);

            VoiceCallBiz calls = new VoiceCallBiz();
            // The test relies on the new profile already holding image message "1"; if the lookup
            // returned null, the next line would throw.
            ImageMessage image = calls.GetImageMessageByID("1");
            image.MaxTextNoteLen = 99;
            Assert.True(calls.UpdateImageMessage(image, ref err));
            Assert.Contains("Maximum text note length: 99", Show("ImageMessageSetting"));

            GpsInformBiz gps = new GpsInformBiz();
            Assert.True(gps.Save(new OTAPwd { Password = "1234" }, ref err));
            Assert.True(gps.Save(new RemoteMonitor { SettingID = 1, MonitorTime = 30 }, ref err));
            string ota = Show("OTAMessageSetting");
            Assert.Contains("Password: 1234", ota);
            Assert.Contains("Monitor time: 30 s", ota);
        }

        [Fact]
        public void GroupAndMembers_ShowTheAddressesOfEachProtocol()
        {
            OrganizationBiz biz = new OrganizationBiz();
            // Single() throws unless the new profile holds exactly one member.
            Member me = biz.GetAllMembers().Single();
            // Rows.Add throws when given more values than the table has columns. The rows below
            // supply eight values past the named columns, so they rely on extra columns that
            // AddressTable adds after the named ones.
            DataTable members = PelsaVanTests.AddressTable("MemberID", "MemberName", "MemberType", "RadioNo", "RadioType", "Dispatcher", "AlertMode", "BackgroundColor");
            members.Rows.Add(me.ID, "Ann", 1, 99999, 1, 0, 0, 0, 0, "0,12,34", "12345", "", "", "26", "", "");
            DataTable groups = PelsaVanTests.AddressTable("GroupID", "GroupNo", "GroupName");
            groups.Rows.Add("g1", "5", "Team", 0, "", "", "", "", "255", "", "");
            string err = null;
            Assert.True(biz.SaveGroupMember(ref err, members, groups, new List<GroupAndMembers> { new GroupAndMembers { Group = new Group { GroupID = "g1", GroupName = "Team" }, Members = new List<Member> { me } } }));
            // Writes straight to the profile database to give group g1 a record flag, relay time
            // and alert mode, plus an address under protocol type 501. The page reads these back
            // in the assertions below.
            new U4PPSDataRepository(db).ExeNonQuery("insert into tabGroup_New (GroupID, RecordFlag, Relay, AlertMode) values ('g1', 1, 30, 2);" +
                "insert into tabGroupAddress (GroupID, Protocoltype, Address, AlertToneID) values ('g1', 501, '4660', '0');");
            // The columns of the protocols that the profile's protocol settings use.
            Assert.True(new ProtocolBiz().SaveProtocol(Protocols(ProtocolType.DMR, ProtocolType.MDC1200)));

            string text = Show("GroupAndMembers");
            Assert.Contains("MDC1200 DMR 65535 All Disable", text);
            // an MDC address of Motorola's kind shows in the MDC1200 column
            Assert.Contains("5 Team Enable Vibrate None 30 s 4660 (DEC) 1234 (HEX) 255 (DEC) FF (HEX)", text);
            // Only DMR and MDC1200 were saved as protocols, so no 2-Tone column may appear.
            Assert.DoesNotContain("2-Tone", text);
            // the members with their addresses, and the members of each group
            Assert.Contains("99999 Ann Leader Nordwave 0 (DEC) 0 (HEX) 26 (DEC) 1A (HEX)", text);
            // Ann is the only member of the group, counted under Leader (1), and Normal has none
            // (0).
            Assert.Contains("5 Team Leader(1): Ann Normal(0):", text);
        }

        /// <summary>
        /// Makes one ProtocolSetting per type, in argument order, with ID "p"+index and a 1-based
        /// ProtocolNo; every detail list starts empty. For example, Protocols(DMR, MDC1200) yields
        /// p0 as number 1 (DMR) and p1 as number 2 (MDC1200). Detail rows attach to a protocol by
        /// reusing its ID.
        /// </summary>
        private static AllProtocolParam Protocols(params ProtocolType[] types)
        {
            return new AllProtocolParam
            {
                ProtocolSettingList = types.Select((t, i) => new ProtocolSetting { ID = "p" + i, ProtocolNo = i + 1, ProtocolName = t.ToString(), ProtocolType = (int)t }).ToList(),
                TwoToneList = new List<TwoTone>(), FiveToneList = new List<FiveTone>(), FiveToneFreqSetList = new List<FiveToneFreqSets>(), FiveToneRepeaterSettingList = new List<FiveToneRepeaterSetting>(),
                DMRList = new List<DMR>(), DMRRepeaterList = new List<DMRRepeater>(), MDCUDCList = new List<MDCUDC>(), MDCRepeaterList = new List<MDCRepeater>(), P25List = new List<P25>(), P25TList = new List<P25T>(),
            };
        }

        [Fact]
        public void ProtocolSetting_ShowsTheParametersOfEachProtocol()
        {
            // Order fixes the IDs: TwoTone is p0, FiveSixTone p1, DMR p2, MDC1200 p3, P25C p4 and
            // P25T p5. The detail rows below use these IDs.
            ProtocolType[] types = { ProtocolType.TwoTone, ProtocolType.FiveSixTone, ProtocolType.DMR, ProtocolType.MDC1200, ProtocolType.P25C, ProtocolType.P25T };
            AllProtocolParam all = Protocols(types);
            all.TwoToneList.Add(new TwoTone { ID = "p0", Pretime = 701 });
            all.FiveToneList.Add(new FiveTone { ID = "p1", NormalDigitTxDur = 702 });
            // The assertion expects "1124 Hz" from a stored 11240, so the page shows a tenth of
            // the stored value.
            all.FiveToneFreqSetList.Add(new FiveToneFreqSets { ID = "p1", Freq0 = 11240 });
            all.FiveToneRepeaterSettingList.Add(new FiveToneRepeaterSetting { ID = "p1" });
            all.DMRList.Add(new DMR { ID = "p2", TXPreFrames = 703 });
            // TimeSlot 1 is expected to appear as "Slot 2", so the stored slot is zero-based.
            all.DMRRepeaterList.Add(new DMRRepeater { ID = "p2", TimeSlot = 1 });
            all.MDCUDCList.Add(new MDCUDC { ID = "p3", SignallingActivityTimeout = 704 });
            all.MDCRepeaterList.Add(new MDCRepeater { ID = "p3" });
            all.P25List.Add(new P25 { ID = "p4", TXPreTime = 705 });
            all.P25TList.Add(new P25T { ID = "p5", RfssRspWaitTimeout = 706 });
            Assert.True(new ProtocolBiz().SaveProtocol(all));

            string text = Show("ProtocolSetting");
            // "6" counts all the saved protocols, followed by the first protocol's number and
            // name.
            Assert.Contains("Protocols: 6 1 2-Tone Pre-time: 701 ms", text);
            Assert.Contains("2 5/6-Tone Tone table: Tone 1: 1124 Hz", text);
            Assert.Contains("Digit TX duration: 702 ms", text);
            Assert.Contains("3 DMR DMR compatibility: Standard TX preamble frames: 703", text);
            Assert.Contains("Repeater slot: Slot 2", text);
            Assert.Contains("4 MDC1200 Signalling activity timeout: 704 ms", text);
            Assert.Contains("5 P25 Conventional TX pre-time: 705 ms", text);
            Assert.Contains("6 P25 Trunking RFSS response timeout: 706 ms", text);
        }

        [Fact]
        public void VoiceCallSetting_ShowsTheCallEmergencyAndManDownSettings()
        {
            string err = null;
            VoiceCallBiz biz = new VoiceCallBiz();
            // Option 3 is expected to appear as "User defined", followed by the stored 45 s.
            Assert.True(biz.AddNewVoiceCallSetting(new VoiceCall { SettingID = 1, CallTimeLimitOption = 3, UserDefineCallTimeLimit = 45, NPPOnOff = 1 }, ref err));
            Assert.True(biz.AddNewEmergencySetting(new EmergencySetting { ID = "1", EmgType = 1, ContactType = 0, ContactID = "0000000000000001", ChannelID = "c1", ACKTimeLimit = 12, HotMicLength = 9 }, ref err));

            string text = Show("VoiceCallSetting");
            Assert.Contains("Time limit: User defined 45 s NPP: ON", text);
            Assert.Contains("Emergency type: Hot mic Send to: Group Channel: Contact: Group1 ACK time limit: 12 s", text);
            // Tilt is not set by this test, so these values come from the profile as it was
            // created.
            Assert.Contains("Tilt: ON Tilt level: Level 4", text);
        }
        [Fact]
        public void MultiChannelScan_ShowsTheScanOfAZoneKnobPosition()
        {
            // Knob position 0 of zone z1 in normal scan mode; the scan row below uses the same
            // zone and knob, so the two are linked.
            List<ReceivingMode> modes = new List<ReceivingMode> { new ReceivingMode { ZoneID = "z1", KnobIndex = 0, SupportedMode = ReceivingModeType.NormalScan } };
            List<MultiChannelScan> scans = new List<MultiChannelScan> { new MultiChannelScan { ZoneID = "z1", KnobIndex = 0, StayTime = 250, ResetMode = 1, DelayNTime = 3, MatchCTCD = 1 } };
            Assert.True(new ZoneBiz().SaveZoneData(new Zone { ID = "z1", ZoneNo = 1, Name = "North" }, modes, new List<SingleChannel>(), new List<AllBandScan>(), scans, new List<P25TKnobGroup>()));

            // The zone scan page takes its zone and knob from the query string, so it is fetched
            // directly rather than through Default.aspx.
            string text = web.Show("ZoneScan.aspx?zone=z1&knob=0", db);
            Assert.Contains("Priority scan: Disable Priority channel: N/A", text);
            Assert.Contains("Stay time: 250 ms Reset mode: Time Delay timer: 3 s", text);
            Assert.Contains("CTCSS/CDCSS: Match CT/CDCSS", text);
        }

        [Fact]
        public void FunctionSelect_ShowsTheStandardFunctions_AndTheEnabledOnesOfEachType()
        {
            // This repository is the shared base data rather than the per-test profile, so the
            // rows inserted here outlive the profile and must be removed in finally.
            BaseDataRepository baseData = new BaseDataRepository();
            try
            {
                // Adds type 90 with three functions, of which only "Voice call" has 1 in its third
                // column, and it is the one listed under "Total functions".
                baseData.ExeNonQuery("insert into tabU4FunctionType values (90, 'Calls');insert into tabU4Function values (9001, 'Voice call', 1, 90);insert into tabU4Function values (9002, 'Emergency call', 0, 90);insert into tabU4Function values (9003, 'Call alert', 0, 90);");
                // Emergency call is enabled in the profile; Call alert is saved without an Enable
                // value, so it must not appear in the enabled list.
                new U4PPSDataRepository(db).SaveFunctionList(new List<FunctionList> { new FunctionList { FunctionID = 9001, Enable = 1 }, new FunctionList { FunctionID = 9002, Enable = 1 }, new FunctionList { FunctionID = 9003 } });

                string text = Show("ucFunctionSelect");
                // The standard function, then the enabled ones of each type (nested control).
                Assert.Contains("Total functions: 1 Voice call Enabled functions Calls Emergency call", text);
                Assert.DoesNotContain("Call alert", text);
            }
            finally
            {
                // Runs even when an assertion fails, so the base data stays free of the test rows.
                baseData.ExeNonQuery("delete from tabU4FunctionType where TypeID = 90;delete from tabU4Function where TypeID = 90;");
            }
        }

        [Fact]
        public void OtherFunctions_ShowTheGpsRangeNumberAndDisplaySettings()
        {
            // A new profile holds the template's out-of-range and number format rows.
            string text = Show("ucOtherFuction");
            Assert.Contains("Hysteresis time: 45 Alert repeatedly: Off", text);
            Assert.Contains("Call ID: Decimal System ID: Decimal", text);

            string err = null;
            GpsInformBiz biz = new GpsInformBiz();
            // Some Save overloads take an error reference and some do not; each one returns
            // whether the save succeeded.
            Assert.True(biz.Save(new GPSInformSetting { IntervalForInform = 15 }));
            // outRangeCheckTimer 7 is what the page shows as the hysteresis time, replacing the
            // profile's original 45.
            Assert.True(biz.SaveOutRangeSetting(new RangeAlertSetting { AlertRepeatedly = 1, AlertDuration = 20, AlertInterval = 5, outRangeCheckTimer = 7 }));
            // CallIdShowType 1 switches the call ID to hexadecimal, while the system ID keeps its
            // decimal format.
            Assert.True(biz.SaveUINumberFormat(new UINumberFormat { CallIdShowType = 1 }));
            Assert.True(biz.Save(new DisplayFormatSetting { AlertToneOnOff = (int)AlertToneOnOff.ON, AlertToneInterval = 4 }, ref err));

            // Fetching the page again shows the values just saved, since it reads the profile on
            // each request.
            text = Show("ucOtherFuction");
            Assert.Contains("Inform interval: 15 s", text);
            Assert.Contains("Hysteresis time: 7 Alert repeatedly: On Alert duration: 20 s", text);
            Assert.Contains("Call ID: Hexadecimal System ID: Decimal", text);
            Assert.Contains("Alert tone: On Alert tone interval: 4 s", text);
        }
    }
}
