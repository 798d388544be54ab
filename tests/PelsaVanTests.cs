/*
 * Exercises the PelsaVan business and data layers directly, without windows: start settings, the
 * shared bulletin board, the login table, the BSS and customer-support data, the path helpers and
 * the organization profile business object. InitSet and BulletinBoard are process-wide singletons,
 * so values put on them here stay visible to later tests. The BSS test writes only to a copy of
 * the template in a temporary folder. Organization tests build a fresh profile with NewProfile and
 * remove it with DeleteProfile in a finally block. The login test adds rows under a type that
 * starts empty and deletes that whole type afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Data;
using PelsaVan;
using PelsaVan.Business;
using PelsaVan.Business.OrgBusiness;
using PelsaVan.BusinessData;
using PelsaVan.Config;
using PelsaVan.DataRepository;
using PelsaVan.FilePath;
using PelsaVan.OrgData;
using PelsaVan.PpsSystemData;
using PelsaVan.SignalingStandard;
using Xunit;

namespace Tests
{
    public class PelsaVanTests
    {
        [Fact]
        public void InitSet_TakesRadioTypeAndUserTypesFromAppSettings()
        {
            // Load reads its values through a default SysConfig, so the expected values below are
            // those of the test's app settings and change with them.
            InitSet.Instance.Load(new SysStartParameter(new SysConfig()));
            Assert.Equal(RadioType.G4, InitSet.Instance.CurrentRadioType);
            Assert.False(InitSet.Instance.EnableUseEngineerVersion);
            // Only the manufacture and business versions are enabled; the login test in U4PPSTests
            // counts on exactly these two entries in its user-type box.
            Assert.True(InitSet.Instance.EnableUseManufactureVersion);
            Assert.True(InitSet.Instance.EnableUseBusinessVersion);
            Assert.False(InitSet.Instance.EnableUseCustomerVersion);
            Assert.False(InitSet.Instance.EnableUseRepairVersion);
            // Login's user types share their numbers with the main window's role titles.
            Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { UserType.QA, UserType.Operator, UserType.External_operator, UserType.IPQC }.Select(t => (int)t));
        }

        [Fact]
        public void BulletinBoard_RegistersReadsAndWritesItems()
        {
            // The board is shared by the whole process, so a GUID-suffixed name keeps this item
            // apart from items other tests or the program put there.
            BulletinBoard board = BulletinBoard.Instance;
            string name = "Test" + Guid.NewGuid().ToString("N");
            board.Informations.Add(name, new BulletinItem(name, 1) { Access = AccessType.WriteByMultiModule });
            Assert.Equal(1, board.Read(name).ItemValue);
            // Write returns 0 on success, and both overloads (by name, and by item) update the
            // same entry, so the value goes 1, then 2, then 3.
            Assert.Equal(0, board.Write(name, 2));
            Assert.Equal(0, board.Write(new BulletinItem(name, 3)));
            Assert.Equal(3, board.Read(name).ItemValue);

            // An unknown name, or an item whose name is null, makes Write return 1 instead of
            // throwing, while Read of an unknown name throws KeyNotFoundException.
            Assert.Equal(1, board.Write("absent" + name, 4));
            Assert.Equal(1, board.Write(new BulletinItem(null, 4)));
            Assert.Throws<KeyNotFoundException>(() => board.Read("absent" + name));
        }

        [Fact]
        public void PpsSetting_SavesLastLoginOfEachUserType()
        {
            // The repository works on the program's own settings database, not a copy, so every
            // user added below is removed in finally.
            PpsSettingDataRepository repository = new PpsSettingDataRepository();
            // Login's own first call: admin/admin of each type is there from the schema.
            Assert.True(repository.UpdateLastLoginDate((int)UserType.Engineer, "admin", "21232f297a57a5a743894a0e4a801fc3", DateTime.Now));
            // The engineer type's latest login is the admin just stamped; the last check in the
            // try block shows that logins under another type leave it unchanged.
            Assert.Equal("admin", repository.GetLastestLoginUserName(UserType.Engineer).SysLoginUserName);

            UserType type = UserType.AudioOperator;
            // AudioOperator has no users to begin with, which is why this lookup returns null and
            // why finally can delete the whole type.
            Assert.Null(repository.GetLastestLoginUserName(type));
            // GetMaxLoginUserID returns text; one past the largest ID is unused, and the second
            // user takes the ID after that.
            int id = int.Parse(repository.GetMaxLoginUserID()) + 1;
            try
            {
                repository.AddUserPwd(new sysPpsSystemSetting { SysLoginUserID = id, SysLoginUserType = (int)type, SysLoginUserName = "ann", SysLoginPassword = "p1" });
                // The apostrophe in this name shows that names pass through adds, updates and
                // lookups without breaking the SQL statements.
                repository.AddUserPwd(new sysPpsSystemSetting { SysLoginUserID = id + 1, SysLoginUserType = (int)type, SysLoginUserName = "O'Neil", SysLoginPassword = "p1" });
                repository.UpdateLastLoginDate((int)type, "O'Neil", "p1", new DateTime(2020, 1, 1));
                repository.UpdateLastLoginDate((int)type, "ann", "p1", new DateTime(2020, 1, 2));
                // The latest login is chosen by date, not by order of the calls: the user stamped
                // second carries the later day and wins.
                Assert.Equal("ann", repository.GetLastestLoginUserName(type).SysLoginUserName);

                // Only the user's current password records a login.
                repository.UpdateUserPwd(new sysPpsSystemSetting { SysLoginUserID = id + 1, SysLoginPassword = "p2" });
                // After UpdateUserPwd the old password no longer matches, so this later date is
                // not recorded and the latest login stays as it was.
                repository.UpdateLastLoginDate((int)type, "O'Neil", "p1", new DateTime(2020, 1, 3));
                Assert.Equal("ann", repository.GetLastestLoginUserName(type).SysLoginUserName);
                repository.UpdateLastLoginDate((int)type, "O'Neil", "p2", new DateTime(2020, 1, 3));
                Assert.Equal("O'Neil", repository.GetLastestLoginUserName(type).SysLoginUserName);
                Assert.Equal("admin", repository.GetLastestLoginUserName(UserType.Engineer).SysLoginUserName);
            }
            finally
            {
                // Deletes both added users by their type number, which is concatenated into the
                // statement.
                repository.ExeNonQuery("delete from sysPpsSystemSetting where SysLoginUserType = " + (int)type);
            }
        }

        [Fact]
        public void Bbs_GivesCustomerSupportAndKeepsBssParameters()
        {
            // With no path, the repository reads the program's BSS data; it yields exactly three
            // support entries in this order, each with text.
            List<CustomerSupport> support = new BbsDataRepository().GetCustomerSupport();
            Assert.Equal(new[] { "Tel", "Fax", "Email" }, support.Select(s => s.Name));
            Assert.All(support, s => Assert.False(string.IsNullOrEmpty(s.SupportInfo)));

            using (TempFolder dir = new TempFolder())
            {
                // SaveBssParameters and SaveFunctionList write to the file, so they run on a copy
                // of the template that the temporary folder removes.
                File.Copy(PathsManagement.GetU4BSSDbPathFullName(), dir.File("bss.db"));
                BbsDataRepository bss = new BbsDataRepository(dir.File("bss.db"));
                Customer customer;
                ProductProtocol protocol;
                VoiceCallVocoderSetting vocoder;
                ProductAppearance appearance;
                bss.GetBssParameters(out customer, out protocol, out vocoder, out appearance);
                // The template's customer language is en.
                Assert.Equal("en", customer.Language);

                Assert.True(bss.SaveBssParameters(new Customer { CustomerType = "A", CustomerName = "O'Neil", Version = 3 },
                    new ProductProtocol { CommraldafenMode = "B", EnableDMRC = true }, new VoiceCallVocoderSetting { MotoloraCRC = 1 }, new ProductAppearance()));
                // Reading back shows which fields the save carries: the set name and version
                // return, the unset CustomerNote is null and EnableCSQ false, while
                // EnableTrunkingMode reads true though it was not set.
                bss.GetBssParameters(out customer, out protocol, out vocoder, out appearance);
                Assert.Equal("O'Neil", customer.CustomerName);
                Assert.Equal(3, customer.Version);
                Assert.Null(customer.CustomerNote);
                Assert.True(protocol.EnableDMRC);
                Assert.False(protocol.EnableCSQ);
                Assert.True(protocol.EnableTrunkingMode);
                Assert.Equal(1, vocoder.MotoloraCRC);
                Assert.NotNull(appearance);

                // The second entry sets no Enable and is stored as 0; GetFunctionList returns the
                // entries by ascending ID (201, then 301), not in save order.
                bss.SaveFunctionList(new List<FunctionList> { new FunctionList { FunctionID = 301, Enable = 1 }, new FunctionList { FunctionID = 201 } });
                Assert.Equal(new[] { "201:0", "301:1" }, bss.GetFunctionList().Select(f => f.FunctionID + ":" + f.Enable));
            }
        }

        [Fact]
        public void PathsManagement_FoldersAndDatabasesAreThere()
        {
            // Program data (data databases, help pages, status-bar images) lives under the
            // application base folder; user data (organization databases, temporary profiles)
            // lives under the user data root.
            string program = AppDomain.CurrentDomain.BaseDirectory;
            string user = PathsManagement.GetUserDataRootPath();
            Assert.True(Directory.Exists(user));
            foreach (string folder in new[] { PathsManagement.GetDataDbPathFolder(), PathsManagement.GetHelpHtmlPath(), PathsManagement.GetStatusBarImgPath() })
            {
                Assert.StartsWith(program, folder);
                Assert.True(Directory.Exists(folder), folder);
            }
            foreach (string folder in new[] { PathsManagement.GetOrgDbPathFolder(), PathsManagement.GetTempProfilePath() })
            {
                Assert.StartsWith(user, folder);
                Assert.True(Directory.Exists(folder), folder);
            }
            // Each folder ends with a separator, as callers append file names to it.
            Assert.EndsWith(Path.DirectorySeparatorChar.ToString(), PathsManagement.GetOrgDbPathFolder());

            foreach (string db in new[] { PathsManagement.GetDataDbPathFullName(), PathsManagement.GetU4BSSDbPathFullName() })
            {
                // GetDirectoryName drops the trailing separator the folder getter keeps, so one is
                // appended before comparing.
                Assert.Equal(PathsManagement.GetDataDbPathFolder(), Path.GetDirectoryName(db) + Path.DirectorySeparatorChar);
                Assert.True(File.Exists(db), db);
            }
            // The BSS database has this exact file name; the other data database is only checked
            // to lie in the same folder.
            Assert.Equal("U4BSS.db", Path.GetFileName(PathsManagement.GetU4BSSDbPathFullName()));
        }

        /// <summary>
        /// A new profile as ProfileManagerBiz.PrepareNewDB makes it: a copy of the U4PPS template
        /// in the profile folder, with the MFG and BSS templates copied in and InitPPSDB.
        /// </summary>
        internal static string NewProfile(OrganizationBiz biz)
        {
            // A GUID file name keeps profiles of separate tests apart; the name without its
            // extension becomes the organization ID, as the numbering test checks.
            biz.DbFileFullPath = PathsManagement.GetOrgDbPathFolder() + Guid.NewGuid() + ".db";
            File.Copy(PathsManagement.GetU4ppsDbPathFullName(), biz.DbFileFullPath);
            // Each step returns false on failure, and asserting it stops the test at the first
            // failed step instead of going on with a half-built profile.
            Assert.True(biz.CopyMfgDB(PathsManagement.GetU4MfgDbPathFullName()));
            Assert.True(biz.CopyBssDB(PathsManagement.GetU4BSSDbPathFullName()));
            Assert.True(biz.InitPPSDB());
            return biz.DbFileFullPath;
        }

        internal static void DeleteProfile(string db)
        {
            File.Delete(db);
            // A profile can have a folder named like its file without .db; it is removed with its
            // contents when present.
            if (Directory.Exists(db.Replace(".db", "")))
                Directory.Delete(db.Replace(".db", ""), true);
        }

        [Fact]
        public void Organization_NewProfilesAreNumberedAndKeepTheirNamesApart()
        {
            OrganizationBiz biz = new OrganizationBiz();
            // db2 stays null until the second profile exists, so finally deletes only profiles
            // that were made.
            string db1 = NewProfile(biz), db2 = null;
            try
            {
                Organization org = biz.GetOrganization();
                Assert.Equal(Path.GetFileNameWithoutExtension(db1), org.ID);
                // A fresh profile is named Org followed by its OrgID, starts at step 0, already
                // has a finish date, and records creator 1.
                Assert.Equal("Org" + org.OrgID, org.OrgName);
                Assert.Equal("0", org.OrgStep);
                Assert.NotNull(org.FinishDate);
                Assert.Equal(1, biz.GetPublicInfo().CreatedBy);
                // OrgStep is kept as text: the integer 3 reads back as "3".
                biz.UpdateOrgStep(3);
                Assert.Equal("3", biz.GetOrganization().OrgStep);

                // CheckOrgName returns true for a free name; the current profile's own name counts
                // as free.
                Assert.True(biz.CheckOrgName(org.OrgName));
                db2 = NewProfile(biz);
                Assert.NotEqual(org.OrgID, biz.GetOrganization().OrgID);
                // Once a second profile is current, the first profile's name is taken, so names
                // are checked across profiles while the new one got a new OrgID.
                Assert.False(biz.CheckOrgName(org.OrgName));
                Assert.True(biz.CheckOrgName("O'Neil"));

                string msg = null;
                // Both calls return false and set msg: with no members it asks for members to be
                // entered; with OrgMembership 2 and one unnamed member it counts one person not
                // yet created.
                Assert.False(MembersBusiness.CheckValidateMembers(org, new List<Member>(), ref msg));
                Assert.Equal("尚未录入任何人，请录入！", msg);
                org.OrgMembership = 2;
                Assert.False(MembersBusiness.CheckValidateMembers(org, new List<Member> { new Member { Name = "a" }, new Member() }, ref msg));
                Assert.Equal("尚有1人未创建，是否执行下一步设定？", msg);
            }
            finally
            {
                DeleteProfile(db1);
                if (db2 != null)
                    DeleteProfile(db2);
            }
        }

        /// <summary>
        /// Builds an untyped table of the given columns followed by the eight address columns, one
        /// per tone or protocol, so each row lists its own values first and then AlertToneID and
        /// the seven addresses.
        /// </summary>
        internal static DataTable AddressTable(params string[] columns)
        {
            DataTable dt = new DataTable();
            foreach (string column in columns.Concat(new[] { "AlertToneID", "TwoToneValue", "FiveSixToneValue", "MDC1200Value", "DVOAValue", "DMRValue", "P25CValue", "P25TValue" }))
                dt.Columns.Add(column);
            return dt;
        }

        [Fact]
        public void Organization_SavesMembersGroupsAndAddresses()
        {
            OrganizationBiz biz = new OrganizationBiz();
            string db = NewProfile(biz);
            try
            {
                // A new profile holds one member, the radio itself, with radio number 99999.
                Member me = biz.GetAllMembers().Single();
                Assert.Equal("99999", me.RadioNo);
                DataTable members = AddressTable("MemberID", "MemberName", "MemberType", "RadioNo", "RadioType", "Dispatcher", "AlertMode", "BackgroundColor");
                // Positionally: ID, name, type 1, radio number, four zeros, AlertToneID 3, empty
                // two-tone, then FiveSixToneValue 12345 with the other addresses empty.
                members.Rows.Add(me.ID, "O'Neil", 1, 99999, 0, 0, 0, 0, 3, "", "12345", "", "", "", "", "");
                members.Rows.Add("m2", "Bea", 0, 1002, 0, 0, 0, 0, 0, "", "", "", "", "", "", "");
                DataTable dispatch = AddressTable("MemberID", "MemberName", "MemberType", "RadioNo", "RadioType", "Dispatcher");
                // The dispatch console is flagged Dispatcher 1 and has only DMRValue 7 filled.
                dispatch.Rows.Add("d1", "Desk", 2, 90001, 0, 1, 0, "", "", "", "", "7", "", "");
                DataTable groups = AddressTable("GroupID", "GroupNo", "GroupName");
                // The group row has GroupNo 5 and only DMRValue 9 filled, which the DMR lookup
                // below returns.
                groups.Rows.Add("g1", "5", "Team", 0, "", "", "", "", "9", "", "");
                Group team = new Group { GroupID = "g1", GroupName = "Team" };
                List<Member> both = new List<Member> { me, new Member { ID = "d1" } };
                string err = null;
                Assert.True(biz.SaveGroupMember(ref err, members, groups, dispatch, new List<GroupAndMembers> { new GroupAndMembers { Group = team, Members = both } }));

                Assert.Equal(new[] { "O'Neil", "Bea", "Desk" }, biz.GetAllMembers().Select(m => m.Name));
                // The radio's own member reads back with the Leader identity.
                Assert.Equal(type_Identity.Leader, biz.GetMemberByID(me.ID).Identity);
                // This pager's empty addresses keep their defaults, the dispatch console's are left out.
                Assert.Equal(new[] { "12345", "0", "0", "0", "0", "268435455" }, biz.GetMyPagerIDAddress().Select(a => a.Address));
                MemberAddress desk = biz.GetAllDispatchIDAddress().Single();
                Assert.Equal(ProtocolType.DMR, desk.Protocoltype);
                Assert.Equal("9", biz.GetGroupAddressByIDProtocolType("g1", (int)ProtocolType.DMR).Address);
                Assert.Equal(both.Select(m => m.ID), biz.GetMembersByGroupID("g1").Select(m => m.ID));
                // A profile starts with the groups All and Group1; the saved Team joins them.
                Assert.Equal(new[] { "All", "Group1", "Team" }, biz.GetAllGroups().Select(g => g.GroupName));
                Assert.Equal("All", biz.GetTheAllGroup().GroupName);
                // CheckGroupName refuses a name held by another group ID but accepts a group
                // keeping its own name.
                Assert.False(biz.CheckGroupName(new Group { GroupID = "g2", GroupName = "Team" }));
                Assert.True(biz.CheckGroupName(team));

                // Deleting a group also removes its membership rows and its addresses.
                Assert.True(biz.Delete(biz.GetGroupAndMembers().Find(g => g.Group.GroupID == "g1")));
                Assert.DoesNotContain(biz.GetAllGroups(), g => g.GroupID == "g1");
                Assert.Empty(biz.GetMembersByGroupID("g1"));
                Assert.DoesNotContain(biz.GetAllGroupAddress(), a => a.GroupID == "g1");

                // A profile made for a single radio puts the saved members into its group.
                Assert.True(biz.Save(biz.GetAllMembers()));
                // GetGroups yields a single group here, unlike GetAllGroups, and it receives all
                // three saved members in list order.
                Assert.Equal(new[] { me.ID, "m2", "d1" }, biz.GetMembersByGroupID(biz.GetGroups().Single().GroupID).Select(m => m.ID));
            }
            finally
            {
                DeleteProfile(db);
            }
        }

        [Fact]
        public void Organization_SavesDeviceTypesAndAssignments()
        {
            OrganizationBiz biz = new OrganizationBiz();
            string db = NewProfile(biz);
            try
            {
                // The first type has brand and model; the second is the other-brand choice with
                // model 0 and an empty name.
                List<RadioDevType> types = new List<RadioDevType> { new RadioDevType("", type_Brand.Uni, new type_Model(1, "G4"), 0), new RadioDevType("", type_Brand.Not_Raldafen, new type_Model(0, ""), 0) };
                Assert.True(biz.Save(types));
                // BandModel joins brand and model with a slash (Uni and G4 give Uni/G4); the
                // other-brand type shows the localized text for others instead.
                Assert.Equal(new[] { "Uni/G4", RenleVik.Properties.LKeyU4.P_17_others }, biz.GetAllDevices().Select(t => t.BandModel));

                Member me = biz.GetAllMembers().Single();
                Assert.True(biz.Save(new List<DeviceAssign> { new DeviceAssign { RadioNo = "12", DeviceType = types[0], Member = me, Msn = "M1" } }));
                DeviceAssign assign = biz.GetAllDeviceAssign().Single();
                // An assignment reads back with its radio number, its device type's ID, its
                // member's name and its MSN.
                Assert.Equal(new[] { "12", types[0].ID, me.Name, "M1" }, new[] { assign.RadioNo, assign.DeviceType.ID, assign.Member.Name, assign.Msn });

                // An assignment goes with its device type.
                Assert.True(biz.Save(types.Skip(1).ToList()));
                // Saving a list without the first type drops that type.
                Assert.Empty(biz.GetAllDeviceAssign());
            }
            finally
            {
                DeleteProfile(db);
            }
        }
    }
}
