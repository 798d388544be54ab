/*
 * Checks the business classes for device on/off and GPS engine settings, GSM and GPRS options,
 * external function selection, console addresses and numbers, artillery parameters and the GPS
 * inform screens. Each test saves through a business object and reads back through it. The tests
 * use the per-test profile and the Repository property from the class's other part, so rows
 * inserted there with raw SQL are what the business objects then find. Several tests save twice to
 * show that a second save replaces the stored row or list rather than adding to it.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PelsaVan.Business;
using PelsaVan.OrgData;
using PelsaVan.SignalingStandard;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Device settings, GSM/GPRS, function selection, consoles, artillery and GPS settings.
    /// </summary>
    public sealed partial class PelsaVanBusinessTests
    {
        [Fact]
        public void DevParamSetting_TheSeededDeviceRowsComeBack_AndAChangeIsReadBack()
        {
            DevParamSettingBiz biz = new DevParamSettingBiz();
            // The template profile holds devices 1, 2 and 3, all off; each device is flattened to
            // "id:onoff" so the whole list is compared in one assertion.
            List<DeviceOnOff> devices = biz.GetDeviceOnOffList();
            Assert.Equal(new[] { "1:0", "2:0", "3:0" }, devices.Select(d => d.DeviceId + ":" + d.OnOff));
            // Only the second device is switched on, so the read-back must show "2:1" while the
            // other two keep 0.
            devices[1].OnOff = 1;
            string err = null;
            Assert.True(biz.UpdateDeviceOnOffList(devices, ref err));
            Assert.Equal(new[] { "1:0", "2:1", "3:0" }, biz.GetDeviceOnOffList().Select(d => d.DeviceId + ":" + d.OnOff));

            // Seeded values are a save interval of 60 and a monitor interval of 1; only the save
            // interval is changed, to 30, and read back.
            GPSEngineSetting gps = biz.GetGpsEngineSetting();
            Assert.Equal(new[] { 60, 1 }, new[] { gps.SaveGpsInterval, gps.MonitorInterval });
            gps.SaveGpsInterval = 30;
            Assert.True(biz.UpdateGpsEngineSetting(gps, ref err));
            Assert.Equal(30, biz.GetGpsEngineSetting().SaveGpsInterval);
        }

        [Fact]
        public void GsmGprs_SettingsAreSavedAndReadBack()
        {
            GsmGprsBiz biz = new GsmGprsBiz();
            // A new profile holds no GSM function row, so the getter gives null before the first
            // save.
            Assert.Null(biz.GetGsmFunctionSetting());
            Assert.True(biz.SaveGsmFunctionSetting(new GsmFunctionSetting { ID = 1 }));
            Assert.True(biz.SaveGsmStatusAckSetting(new GsmStatusAckSetting { ID = 2 }));
            Assert.True(biz.SaveGprsFunctionSetting(new GprsFunctionSetting { ID = 3 }));
            Assert.True(biz.SaveGprsReceiveSetting(new GprsReceiveSetting { ID = 4 }));
            // Each of the four settings carries its own ID, 1 to 4, so a getter reading the wrong
            // table would fail the comparison.
            Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { biz.GetGsmFunctionSetting().ID, biz.GetGsmStatusAckSetting().ID, biz.GetGprsFunctionSetting().ID, biz.GetGprsReceiveSetting().ID });
        }

        [Fact]
        public void FunSelect_ExternalHardwareSoftwareAndSystemAreSavedAndReadBack()
        {
            FunSelectBiz biz = new FunSelectBiz();
            string err = null;
            Assert.True(biz.Update(new ExternalHWSetting { ID = 1 }, ref err));
            Assert.True(biz.Update(new ExternalSWSetting { ID = 2 }, ref err));
            // Two systems are saved in turn and the read gives ID 4, not 3: the second update
            // replaces the one stored system row.
            Assert.True(biz.Update(new ExternalSystem { ID = 3 }, ref err));
            Assert.True(biz.Update(new ExternalSystem { ID = 4 }, ref err));
            Assert.Equal(new[] { 1, 2, 4 }, new[] { biz.GetHWSettingEntity().ID, biz.GetSWSettingEntity().ID, biz.GetSystemSettingEntity().ID });
        }

        [Fact]
        public void Console_AddressesAreAddedListedAndDeleted_WithoutTheCsqOne()
        {
            ConsoleBiz biz = new ConsoleBiz();
            string err = null;
            // One DMR and one CSQ address go in, but only the DMR one is listed afterwards.
            Assert.True(biz.SaveConsoleAddress(new List<ConsoleAddress> { new ConsoleAddress { Protocoltype = ProtocolType.DMR, Address = "100" }, new ConsoleAddress { Protocoltype = ProtocolType.CSQ, Address = "200" } }, ref err));
            Assert.Equal("DMR:100", biz.GetAllConsoleAddress().Select(a => a.Protocoltype + ":" + a.Address).Single());
            // Saving an empty list leaves no addresses, so the save replaces the whole stored set.
            Assert.True(biz.SaveConsoleAddress(new List<ConsoleAddress>(), ref err));
            Assert.Empty(biz.GetAllConsoleAddress());
        }

        [Fact]
        public void Console_NumberIsTakenByAConsoleOrByARadio()
        {
            ConsoleBiz biz = new ConsoleBiz();
            string err = null;
            ConsoleSettingParam console = new ConsoleSettingParam { ID = "c1", ConsoleNo = "007" };
            // The number is stored as "007", yet a lookup with "7" finds it, so numbers match
            // without their leading zeros.
            Assert.True(biz.Save(console, OpCode.New, ref err));
            Assert.True(biz.IsExistSameConsoleNo(new ConsoleSettingParam { ConsoleNo = "7" }));
            console.ConsoleNo = "8";
            // Editing the same object to "8" frees "7": OpCode.Edit rewrites the stored row
            // instead of adding a second one, as the single-row list below also shows.
            Assert.True(biz.Save(console, OpCode.Edit, ref err));
            Assert.False(biz.IsExistSameConsoleNo(new ConsoleSettingParam { ConsoleNo = "7" }));
            Assert.Equal("8", biz.GetAllConsoleList().Single().ConsoleNo);
            Assert.True(biz.Delete(console, ref err));
            Assert.Empty(biz.GetAllConsoleList());

            Assert.False(biz.IsExistSameRadioNo(new ConsoleSettingParam { ConsoleNo = "12" }));
            // A device member stored as "012" makes "12" a taken radio number, the same
            // leading-zero rule as for console numbers.
            Repository.ExeNonQuery("insert into tabDeviceMember values ('012', 'a1', 't1', 'm1', '');");
            Assert.True(biz.IsExistSameRadioNo(new ConsoleSettingParam { ConsoleNo = "12" }));
        }

        [Fact]
        public void Artillery_ParametersAreSavedReadBackAndDeleted()
        {
            ArtilleryBiz biz = new ArtilleryBiz();
            string err = null;
            Assert.True(biz.SaveArtilleryParam(new ArtilleryParam { ID = "a1" }, OpCode.New, ref err));
            Assert.True(biz.SaveArtilleryParam(new ArtilleryParam { ID = "a2" }, OpCode.New, ref err));
            // Two parameters are saved so that fetching a2 must pick the right row and deleting a1
            // must leave a2 in place.
            Assert.Equal("a2", biz.GetArtilleryById("a2", ref err).ID);
            Assert.True(biz.Delete("a1", ref err));
            Assert.Equal(new[] { "a2" }, biz.GetAllArtillery(ref err).Select(a => a.ID));
        }

        [Fact]
        public void GpsInform_InformsLocationDisplayDutyStatusAndDetailScreenAreSavedAndReadBack()
        {
            GpsInformBiz biz = new GpsInformBiz();
            string err = null;
            Assert.True(biz.Save(new GPSInform { ID = "i1", Name = "North", ConsoleOnOff = 1 }, ref err));
            // The second save reuses ID i1 and overwrites the first: the name becomes the one with
            // an apostrophe, and ConsoleOnOff reads 0 because this object leaves it unset.
            Assert.True(biz.Save(new GPSInform { ID = "i1", Name = "O'Neil" }, ref err));
            Assert.Equal(new object[] { "O'Neil", 0 }, new object[] { biz.GetGpsInformEntityByID("i1").Name, biz.GetGpsInform().ConsoleOnOff });
            Assert.True(biz.Save(new GPSInformSetting { IntervalForInform = 30, listAllFlag = 1 }));
            GPSInformSetting setting;
            DataTable targets;
            // Both the setting and the target table come back through out parameters; only the
            // setting is checked here.
            biz.GetGPSInformData(out setting, out targets);
            Assert.Equal(new[] { 30, 1 }, new[] { setting.IntervalForInform, setting.listAllFlag });
            Assert.True(biz.DeleteGPSInformByID("i1", ref err));
            // After deletion the lookup by ID gives null.
            Assert.Null(biz.GetGpsInformEntityByID("i1"));

            // A save writes the location display and its white list anew.
            Assert.True(biz.SaveGPSLocationDisplaySetting(new GPSLocationDisplaySetting { ID = 1 }, new List<GPSLocationDisplayWhiteList> { new GPSLocationDisplayWhiteList { ID = "m1" } }));
            Assert.True(biz.SaveGPSLocationDisplaySetting(new GPSLocationDisplaySetting { ID = 2 }, new List<GPSLocationDisplayWhiteList> { new GPSLocationDisplayWhiteList { ID = "m2" } }));
            GPSLocationDisplaySetting display;
            List<GPSLocationDisplayWhiteList> whiteList;
            biz.GetGPSLocationSetting(out display, out whiteList);
            // Only the second save's ID 2 and its white list of m2 remain; m1 from the first save
            // is gone.
            Assert.Equal(2, display.ID);
            Assert.Equal(new[] { "m2" }, whiteList.Select(w => w.ID));

            Assert.True(biz.SaveDutyStatusSetting(new DutyStatusSetting { DefaultDutyStatus = 1, StartTimeHr = 8, EndTimeHr = 17 }));
            Assert.Equal(new[] { 1, 8, 17 }, new[] { biz.GetDutyStatusSetting().DefaultDutyStatus, biz.GetDutyStatusSetting().StartTimeHr, biz.GetDutyStatusSetting().EndTimeHr });
            List<DetailScreenItem> items = new List<DetailScreenItem> { new DetailScreenItem { RecvMode = 1, Item = 2, FontSize = 12 }, new DetailScreenItem { RecvMode = 1, Item = 3, ItemIndex = 1 } };
            Assert.True(biz.SaveDetailScreenItems(items, ref err));
            // Saving only the second item drops the first, leaving RecvMode 1, Item 3 and
            // ItemIndex 1, flattened as "1:3:1".
            Assert.True(biz.SaveDetailScreenItems(items.Skip(1).ToList(), ref err));
            Assert.Equal(new[] { "1:3:1" }, biz.GetAllUsedDetailScreenItem().Select(i => i.RecvMode + ":" + i.Item + ":" + i.ItemIndex));
        }

        [Fact]
        public void GpsInform_GivesDefaultsWhileNothingIsStored_AndRefusesNoDutyStatus()
        {
            GpsInformBiz biz = new GpsInformBiz();
            GPSInformSetting setting;
            DataTable targets;
            // With nothing stored, the setting still comes back filled, with interval 60 and
            // list-all flag 0, and the target table has its four columns but no rows.
            biz.GetGPSInformData(out setting, out targets);
            Assert.Equal(new[] { 60, 0 }, new[] { setting.IntervalForInform, setting.listAllFlag });
            Assert.Equal(new[] { "ChannelID", "ContactType", "ContactID", "OnOff" }, targets.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Empty(targets.Rows);
            GPSLocationDisplaySetting display;
            List<GPSLocationDisplayWhiteList> whiteList;
            // The display setting is likewise an object with ID 0 and an empty white list, not
            // null.
            biz.GetGPSLocationSetting(out display, out whiteList);
            Assert.Equal(0, display.ID);
            Assert.Empty(whiteList);

            // A null duty status is refused with false and nothing is stored, so the getter still
            // gives null.
            Assert.False(biz.SaveDutyStatusSetting(null));
            Assert.Null(biz.GetDutyStatusSetting());
        }

        [Fact]
        public void GpsInform_LeadersOfAChannelAreThoseInOneOfItsGroups()
        {
            // l1 and n1 belong to group 0000000000000001, which channel c1 receives, and l2
            // belongs to no group; l1 and l2 are stored with 1 as their third value, n1 with 0.
            Repository.ExeNonQuery("insert into tabMember_New values ('l1', 'Lead', 1, 1, 0, 0, '', 0, 0), ('l2', 'Other', 1, 2, 0, 0, '', 0, 0), ('n1', 'Plain', 0, 3, 0, 0, '', 0, 0);"
                + "insert into tabGroupMembers values ('x1', '0000000000000001', 'l1'), ('x2', '0000000000000001', 'n1');"
                + "insert into tabChannelGroup values ('c1', '0000000000000001');");
            GpsInformBiz biz = new GpsInformBiz();
            // Only l1 qualifies: l2 is outside the channel's group, and n1, though in it, has 0
            // where l1 has 1. Channel c2 has no groups, so it gives an empty list.
            Assert.Equal(new[] { "Lead" }, biz.GetAllLeaderMembersByChID("c1").Select(m => m.Name));
            Assert.Empty(biz.GetAllLeaderMembersByChID("c2"));
        }
    }
}
