/*
 * Each test runs the shipped schema into a new temporary SQLite file and points the static
 * UserSettingDBAccess.dbPath at it. It then drives the shared UserSettingDBAccess instance and
 * checks what comes back. xunit builds a new class instance for every test, so each test starts
 * from the schema's initial rows, and Dispose deletes the file afterwards. Where the access class
 * has no writer, the tests set rows through the adapter with plain SQL.
 */
using System;
using System.Data;
using System.IO;
using Business.SystemData;
using ConsoleDBAccess;
using Global;
using Xunit;

namespace ConsoleDBAccess.Tests
{
    // One class: dbPath and the instance are static, and xunit runs classes in parallel.
    public class UserSettingDBAccessTests : IDisposable
    {
        /// <summary>
        /// This is the value the tests expect in the password column for PIN "1234".
        /// UpdateLastLoginTime is also given this value rather than the PIN.
        /// </summary>
        private const string Md5Of1234 = "81dc9bdb52d04dc20036dbd8313ed055";

        /// <summary>
        /// The GUID gives each test instance a file of its own, so no test sees another test's
        /// rows.
        /// </summary>
        private readonly string m_dbPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
        private readonly DatabaseAdapter.DatabaseAdapter m_adapter = new DatabaseAdapter.DatabaseAdapter();
        /// <summary>
        /// The same object serves every test. Each test depends on it working on the file that
        /// dbPath names at the time of the call.
        /// </summary>
        private readonly UserSettingDBAccess m_access = UserSettingDBAccess.Instance;

        public UserSettingDBAccessTests()
        {
            m_adapter.exec(m_dbPath, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Settings", "ConsoleSetting.sql")));
            // The schema is in place before dbPath is switched, so the access object is never
            // pointed at a file without tables.
            UserSettingDBAccess.dbPath = m_dbPath;
        }

        public void Dispose()
        {
            File.Delete(m_dbPath);
        }

        [Fact]
        public void AddedUserIsFoundByNameAndIdWithMd5Password()
        {
            Assert.True(m_access.AddUserSystemSetting(UserType.User, "alice", "1234"));

            SystemSetting byName = m_access.GetSingleUserSystemSettingByName("alice");
            Assert.Equal(Md5Of1234, byName.SysLoginUserPW);
            // The user type comes back as its number in text form, "1" for UserType.User.
            Assert.Equal("1", byName.SysLoginPpsType);
            // A user who has never logged in has a null last-login time.
            Assert.Null(byName.SysLastestLoginDateTime);

            SystemSetting byId = m_access.GetSingleUserSystemSettingById(byName.SysLoginUserId);
            Assert.Equal("alice", byId.SysLoginUserName);
            Assert.Equal(Md5Of1234, byId.SysLoginUserPW);
            Assert.True(m_access.IsExistUserName("alice"));
            Assert.False(m_access.IsExistUserName("bob"));
        }

        [Fact]
        public void GetUserSystemSettingListsTheUsersOfOneType()
        {
            m_access.AddUserSystemSetting(UserType.User, "alice", "1234");
            m_access.AddUserSystemSetting(UserType.Admin, "bob", "1234");

            DataTable users = m_access.GetUserSystemSetting(UserType.User);

            // Admin bob is filtered out, so only alice is in the list.
            Assert.Single(users.Rows);
            Assert.Equal("alice", users.Rows[0]["LoginUserName"]);
        }

        [Fact]
        public void UpdateUserSystemSettingChangesThePassword()
        {
            m_access.AddUserSystemSetting(UserType.User, "alice", "0000");
            string id = m_access.GetSingleUserSystemSettingByName("alice").SysLoginUserId;

            // The plain PIN goes in, and the stored password afterwards equals the digest of
            // "1234".
            Assert.True(m_access.UpdateUserSystemSetting(id, "1234"));

            Assert.Equal(Md5Of1234, m_access.GetSingleUserSystemSettingById(id).SysLoginUserPW);
        }

        [Fact]
        public void DeleteUserSystemSettingRemovesTheUser()
        {
            m_access.AddUserSystemSetting(UserType.User, "alice", "1234");
            m_access.AddUserSystemSetting(UserType.User, "bob", "1234");
            string id = m_access.GetSingleUserSystemSettingByName("alice").SysLoginUserId;

            Assert.True(m_access.DeleteUserSystemSetting(id));

            Assert.False(m_access.IsExistUserName("alice"));
            // Deleting by id removes only that user.
            Assert.True(m_access.IsExistUserName("bob"));
        }

        [Fact]
        public void LatestLoginIsTheUserWhoLoggedInLast()
        {
            m_access.AddUserSystemSetting(UserType.User, "alice", "1234");
            m_access.AddUserSystemSetting(UserType.User, "bob", "1234");
            DateTime later = new DateTime(2026, 5, 2, 9, 30, 0);

            // bob is written first with the later time and alice second with a time one hour
            // earlier. So a result of bob shows that "latest" follows the stored time, not the
            // order of the writes.
            Assert.True(m_access.UpdateLastLoginTime(UserType.User, "bob", Md5Of1234, later));
            Assert.True(m_access.UpdateLastLoginTime(UserType.User, "alice", Md5Of1234, later.AddHours(-1)));

            SystemSetting latest = m_access.GetLastestLoginUserName(UserType.User);
            Assert.Equal("bob", latest.SysLoginUserName);
            Assert.Equal(later, latest.SysLastestLoginDateTime);
            // The times are read back equal to the ones written, to the second.
            Assert.Equal(later.AddHours(-1), m_access.GetSingleUserSystemSettingByName("alice").SysLastestLoginDateTime);
        }

        [Fact]
        public void ConnectionTypeIsSavedAndRead()
        {
            Assert.True(m_access.SaveConnType((int)PPSConnType.Ethernet));

            Assert.Equal((int)PPSConnType.Ethernet, m_access.GetConsoleConnType());
        }

        [Fact]
        public void EthernetSettingIsSavedAndReadBesideTheUsbSetting()
        {
            // The USB row is set directly, so the test can check that saving the Ethernet setting
            // leaves it alone.
            m_adapter.exec(m_dbPath, "update TabUSBSetting set IP = 'usb0', Port = 7;");

            Assert.True(m_access.SaveEthernetSetting(new EthernetSetting { IP = "eth0", Port = 5000 }));

            EthernetSetting ethernet = m_access.GetConsoleEthernetSetting();
            Assert.Equal("eth0", ethernet.IP);
            Assert.Equal(5000, ethernet.Port);
            USBSetting usb = m_access.GetConsoleUsbSetting();
            Assert.Equal("usb0", usb.IP);
            Assert.Equal(7, usb.Port);
        }

        [Fact]
        public void VoiceParametersAndUserDataPathAreReadBack()
        {
            Assert.True(m_access.SetVoiceParam(1, 30));
            Assert.True(m_access.SetUserDataPath(2, "/data/voice"));

            ParamSetting setting = m_access.GetSendRecvParam();

            Assert.Equal(1, setting.VoiceRecord);
            Assert.Equal(30, setting.HangTime);
            // CallTimeLimit is not set by either call and reads 0.
            Assert.Equal(0, setting.CallTimeLimit);
            // The first argument of SetUserDataPath becomes PathType and the second becomes
            // DefinePath.
            Assert.Equal(2, setting.PathType);
            Assert.Equal("/data/voice", setting.DefinePath);
        }

        [Fact]
        public void PasswordErrorControlOfTheUserIsWrittenAndRead()
        {
            UserSettingDBAccess.PWDControlUserSetting written = new UserSettingDBAccess.PWDControlUserSetting { ResetTimeStamp = "2026-05-02 09:30:00", CurrentErrorInputCount = 2 };

            Assert.True(m_access.SetPwdControlUserSetting(written));

            // Both forms of GetPwdControlUserSetting, without an argument and with true, must
            // return the row just written.
            foreach (UserSettingDBAccess.PWDControlUserSetting read in new[] { m_access.GetPwdControlUserSetting(), m_access.GetPwdControlUserSetting(true) })
            {
                Assert.Equal("2026-05-02 09:30:00", read.ResetTimeStamp);
                Assert.Equal(2, read.CurrentErrorInputCount);
            }
        }

        [Fact]
        public void TakenNameIsRefusedAndQuotedNameIsStored()
        {
            // The apostrophe checks that a quote in the name is stored and found again.
            Assert.True(m_access.AddUserSystemSetting(UserType.User, "o'neil", "1234"));
            // A taken name is refused even with another type and PIN. The next assert shows that
            // the first PIN's digest is kept.
            Assert.False(m_access.AddUserSystemSetting(UserType.Admin, "o'neil", "0000"));

            Assert.True(m_access.IsExistUserName("o'neil"));
            Assert.Equal(Md5Of1234, m_access.GetSingleUserSystemSettingByName("o'neil").SysLoginUserPW);
        }

        [Fact]
        public void GetUserSystemSettingLeavesOutAdminAndGivesNullForNobodyElse()
        {
            m_access.AddUserSystemSetting(UserType.User, "admin", "1234");
            // A User-type account named "admin" is left out of the list. With no other users, the
            // method returns null rather than an empty table.
            Assert.Null(m_access.GetUserSystemSetting(UserType.User));
        }

        [Fact]
        public void LatestLoginIsNullWhileNoUserOfTheTypeLoggedIn()
        {
            m_access.AddUserSystemSetting(UserType.User, "alice", "1234");
            m_access.AddUserSystemSetting(UserType.Admin, "bob", "1234");
            // Only an Admin has logged in, which does not count for the User type.
            m_access.UpdateLastLoginTime(UserType.Admin, "bob", Md5Of1234, DateTime.Now);

            Assert.Null(m_access.GetLastestLoginUserName(UserType.User));
        }

        [Fact]
        public void PasswordErrorControlGlobalDefaultsUntilARowIsStored()
        {
            UserSettingDBAccess.PWDControlGlobalSetting defaults = m_access.GetPwdControlGlobalSetting();
            Assert.Equal(600, defaults.ResetTimeDur);
            // With no row in tabPwdControlGlobal, the values 600 and 3 are returned.
            Assert.Equal(3, defaults.TotalErrorCount);

            m_adapter.exec(m_dbPath, "insert into tabPwdControlGlobal (ResetTimeDur, TotalErrorCount) values (120, 5);");

            UserSettingDBAccess.PWDControlGlobalSetting stored = m_access.GetPwdControlGlobalSetting();
            Assert.Equal(120, stored.ResetTimeDur);
            // Once a row exists, its values (120 and 5 here) replace the defaults.
            Assert.Equal(5, stored.TotalErrorCount);
        }
    }
}
