/*
 * Creates a user with a name and PIN from the command line, records a login for them and prints
 * what the settings database then holds. On the first run it builds the database at
 * UserSettingDBAccess.dbPath by running the shipped schema script through DatabaseAdapter.exec.
 * After that, every read and write goes through the UserSettingDBAccess singleton.
 */
using System;
using System.IO;
using Business.SystemData;
using ConsoleDBAccess;
using Global;

if (args.Length < 2)
{
    Console.WriteLine("usage: dotnet run --project example -- NAME PIN");
    // Exit code 1 marks wrong usage. A normal run ends with 0.
    return 1;
}
string name = args[0], pin = args[1];

// The installing program's part: create the settings database from the shipped schema.
if (!File.Exists(UserSettingDBAccess.dbPath))
{
    // SQLite creates the file when it opens it, but it does not create the folder.
    Directory.CreateDirectory(Path.GetDirectoryName(UserSettingDBAccess.dbPath));
    string schema = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Settings", "ConsoleSetting.sql"));
    new DatabaseAdapter.DatabaseAdapter().exec(UserSettingDBAccess.dbPath, schema);
}

UserSettingDBAccess access = UserSettingDBAccess.Instance;
// A false result means the name already exists. The run goes on and works with the stored user.
if (!access.AddUserSystemSetting(UserType.User, name, pin))
{
    Console.WriteLine($"The name {name} is taken.");
}
// The login update takes the password in its md5 form, not the PIN itself.
access.UpdateLastLoginTime(UserType.User, name, access.md5(pin), DateTime.Now);

SystemSetting user = access.GetSingleUserSystemSettingByName(name);
Console.WriteLine($"User: {user.SysLoginUserName} (id {user.SysLoginUserId}, type {user.SysLoginPpsType}), created {user.SysLoginUserCreateDateTime}, last login {user.SysLastestLoginDateTime}");

SystemSetting latest = access.GetLastestLoginUserName(UserType.User);
// GetLastestLoginUserName can return null, hence the null-conditional reads.
Console.WriteLine($"Latest login: {latest?.SysLoginUserName} at {latest?.SysLastestLoginDateTime}");

EthernetSetting ethernet = access.GetConsoleEthernetSetting();
Console.WriteLine($"Connection type: {(PPSConnType)access.GetConsoleConnType()}, Ethernet: '{ethernet.IP}' port {ethernet.Port}");
return 0;
