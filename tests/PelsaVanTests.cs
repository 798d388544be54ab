using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PelsaVan;
using PelsaVan.BusinessData;
using PelsaVan.Config;
using PelsaVan.DataRepository;
using PelsaVan.FilePath;
using PelsaVan.PpsSystemData;
using Xunit;

namespace Tests
{
    public class PelsaVanTests
    {
        [Fact]
        public void InitSet_TakesRadioTypeAndUserTypesFromAppSettings()
        {
            InitSet.Instance.Load(new SysStartParameter(new SysConfig()));
            Assert.Equal(RadioType.G4, InitSet.Instance.CurrentRadioType);
            Assert.False(InitSet.Instance.EnableUseEngineerVersion);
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
            BulletinBoard board = BulletinBoard.Instance;
            string name = "Test" + Guid.NewGuid().ToString("N");
            board.Informations.Add(name, new BulletinItem(name, 1) { Access = AccessType.WriteByMultiModule });
            Assert.Equal(1, board.Read(name).ItemValue);
            Assert.Equal(0, board.Write(name, 2));
            Assert.Equal(0, board.Write(new BulletinItem(name, 3)));
            Assert.Equal(3, board.Read(name).ItemValue);

            Assert.Equal(1, board.Write("absent" + name, 4));
            Assert.Equal(1, board.Write(new BulletinItem(null, 4)));
            Assert.Throws<KeyNotFoundException>(() => board.Read("absent" + name));
        }

        [Fact]
        public void PpsSetting_SavesLastLoginOfEachUserType()
        {
            PpsSettingDataRepository repository = new PpsSettingDataRepository();
            // Login's own first call: admin/admin of each type is there from the schema.
            Assert.True(repository.UpdateLastLoginDate((int)UserType.Engineer, "admin", "21232f297a57a5a743894a0e4a801fc3", DateTime.Now));
            Assert.Equal("admin", repository.GetLastestLoginUserName(UserType.Engineer).SysLoginUserName);

            UserType type = UserType.AudioOperator;
            Assert.Null(repository.GetLastestLoginUserName(type));
            int id = int.Parse(repository.GetMaxLoginUserID()) + 1;
            try
            {
                repository.AddUserPwd(new sysPpsSystemSetting { SysLoginUserID = id, SysLoginUserType = (int)type, SysLoginUserName = "ann", SysLoginPassword = "p1" });
                repository.AddUserPwd(new sysPpsSystemSetting { SysLoginUserID = id + 1, SysLoginUserType = (int)type, SysLoginUserName = "O'Neil", SysLoginPassword = "p1" });
                repository.UpdateLastLoginDate((int)type, "O'Neil", "p1", new DateTime(2020, 1, 1));
                repository.UpdateLastLoginDate((int)type, "ann", "p1", new DateTime(2020, 1, 2));
                Assert.Equal("ann", repository.GetLastestLoginUserName(type).SysLoginUserName);

                // Only the user's current password records a login.
                repository.UpdateUserPwd(new sysPpsSystemSetting { SysLoginUserID = id + 1, SysLoginPassword = "p2" });
                repository.UpdateLastLoginDate((int)type, "O'Neil", "p1", new DateTime(2020, 1, 3));
                Assert.Equal("ann", repository.GetLastestLoginUserName(type).SysLoginUserName);
                repository.UpdateLastLoginDate((int)type, "O'Neil", "p2", new DateTime(2020, 1, 3));
                Assert.Equal("O'Neil", repository.GetLastestLoginUserName(type).SysLoginUserName);
                Assert.Equal("admin", repository.GetLastestLoginUserName(UserType.Engineer).SysLoginUserName);
            }
            finally
            {
                repository.ExeNonQuery("delete from sysPpsSystemSetting where SysLoginUserType = " + (int)type);
            }
        }

        [Fact]
        public void Bbs_GivesCustomerSupportAndKeepsBssParameters()
        {
            List<CustomerSupport> support = new BbsDataRepository().GetCustomerSupport();
            Assert.Equal(new[] { "Tel", "Fax", "Email" }, support.Select(s => s.Name));
            Assert.All(support, s => Assert.False(string.IsNullOrEmpty(s.SupportInfo)));

            using (TempFolder dir = new TempFolder())
            {
                File.Copy(PathsManagement.GetU4BSSDbPathFullName(), dir.File("bss.db"));
                BbsDataRepository bss = new BbsDataRepository(dir.File("bss.db"));
                Customer customer;
                ProductProtocol protocol;
                VoiceCallVocoderSetting vocoder;
                ProductAppearance appearance;
                bss.GetBssParameters(out customer, out protocol, out vocoder, out appearance);
                Assert.Null(customer);

                Assert.True(bss.SaveBssParameters(new Customer { CustomerType = "A", CustomerName = "O'Neil", Version = 3 },
                    new ProductProtocol { CommraldafenMode = "B", EnableDMRC = true }, new VoiceCallVocoderSetting { MotoloraCRC = 1 }, new ProductAppearance()));
                bss.GetBssParameters(out customer, out protocol, out vocoder, out appearance);
                Assert.Equal("O'Neil", customer.CustomerName);
                Assert.Equal(3, customer.Version);
                Assert.Null(customer.CustomerNote);
                Assert.True(protocol.EnableDMRC);
                Assert.False(protocol.EnableCSQ);
                Assert.True(protocol.EnableTrunkingMode);
                Assert.Equal(1, vocoder.MotoloraCRC);
                Assert.NotNull(appearance);

                bss.SaveFunctionList(new List<FunctionList> { new FunctionList { FunctionID = 301, Enable = 1 }, new FunctionList { FunctionID = 201 } });
                Assert.Equal(new[] { "201:0", "301:1" }, bss.GetFunctionList().Select(f => f.FunctionID + ":" + f.Enable));
            }
        }

        [Fact]
        public void PathsManagement_FoldersAndDatabasesAreThere()
        {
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
                Assert.Equal(PathsManagement.GetDataDbPathFolder(), Path.GetDirectoryName(db) + Path.DirectorySeparatorChar);
                Assert.True(File.Exists(db), db);
            }
            Assert.Equal("U4BSS.db", Path.GetFileName(PathsManagement.GetU4BSSDbPathFullName()));
        }
    }
}
