/*
 * Reads and writes the console's settings database, a single file under the user data folder,
 * through one adapter shared by a lazily created singleton. Methods build their SQL by string
 * formatting, with single quotes in user-supplied text doubled, then call getTable to read or exec
 * to write. Login users live in tabLoginPPS with passwords stored as lowercase MD5 hex, so callers
 * that match passwords work with that hash. The other methods read or overwrite single-row tables
 * for connection type, endpoint settings, voice and storage parameters, and password-error
 * tracking, falling back to defaults when a table has no row.
 */
using System;
using System.Text;
using DatabaseAdapter;
using System.Data;
using Business.SystemData;
using Global;
using System.IO;
using System.Security.Cryptography;

namespace ConsoleDBAccess
{
    public class UserSettingDBAccess
    {
        /// <summary>
        /// Built once at type initialization by plain concatenation, so userdataFolderPath must
        /// already end with a directory separator for the file to land under Settings inside it.
        /// </summary>
        public static string dbPath = Global.Environment.Instance.userdataFolderPath + @"Settings" + Path.DirectorySeparatorChar + "ConsoleSetting.db";

        /// <summary>
        /// Volatile, so a thread that reads the field outside the lock sees a fully constructed
        /// instance once the reference is non-null.
        /// </summary>
        private static volatile UserSettingDBAccess m_instance = null;
        private static readonly object m_lock = new object();

        public static UserSettingDBAccess Instance
        {
            get 
            {
                // Double-checked locking: the outer test skips the lock after creation, and the
                // inner test stops two threads that both passed the outer test from creating two
                // instances.
                if (m_instance == null)
                {
                    lock (m_lock)
                    {
                        if (m_instance == null)
                        {
                            m_instance = new UserSettingDBAccess();
                        }
                    }
                }
                return m_instance;
            }
        }

        /// <summary>
        /// One adapter is shared by all callers of the singleton; each call passes dbPath
        /// explicitly.
        /// </summary>
        private DatabaseAdapter.DatabaseAdapter m_adapter = new DatabaseAdapter.DatabaseAdapter();

        private UserSettingDBAccess()
        {

        }

        /// <summary>
        /// Looks up a user by name across all user types and maps only the first row. With no match
        /// it still returns a new SystemSetting whose id, name and password are empty strings, so
        /// callers test the id rather than null. A null name throws at Replace.
        /// </summary>
        public SystemSetting GetSingleUserSystemSettingByName(string name)
        {
            SystemSetting systemSetting = new SystemSetting();
            string sql = string.Format("SELECT * FROM tabLoginPPS WHERE LoginUserName = '{0}';",name.Replace("'","''"));

            DataTable dataTable = m_adapter.getTable(dbPath, sql);

            if ((dataTable != null) && (dataTable.Rows.Count > 0))
            {
                // Read as text first, because DBNull.ToString gives an empty string. An empty or
                // NULL cell then leaves the date at its default instead of failing in
                // Convert.ToDateTime.
                string sysLastLoginDateTime = dataTable.Rows[0]["SysLastestLoginDateTime"].ToString();
                string sysLoginUserCreateDateTime = dataTable.Rows[0]["SysLoginUserCreateDateTime"].ToString();

                systemSetting.SysLoginUserId = dataTable.Rows[0]["LoginUserId"].ToString();
                // Copies the argument, not the stored column.
                systemSetting.SysLoginUserName = name;
                systemSetting.SysLoginUserPW = dataTable.Rows[0]["LoginUserPW"].ToString();
                if (!string.IsNullOrEmpty(sysLastLoginDateTime))
                {
                    // Convert.ToDateTime parses with the current culture; times written by this
                    // class use yyyy-MM-dd HH:mm:ss.
                    systemSetting.SysLastestLoginDateTime = Convert.ToDateTime(sysLastLoginDateTime);
                }
                if (!string.IsNullOrEmpty(sysLoginUserCreateDateTime))
                {
                    systemSetting.SysLoginUserCreateDateTime = Convert.ToDateTime(sysLoginUserCreateDateTime);
                }
                systemSetting.SysLoginPpsType = dataTable.Rows[0]["LoginPpsType"].ToString();
            }
            return systemSetting;
        }


        /// <summary>
        /// Same mapping as the lookup by name, keyed on LoginUserId. A null id becomes an empty
        /// string and matches only a row whose id is empty.
        /// </summary>
        public SystemSetting GetSingleUserSystemSettingById(string id)
        {
            SystemSetting systemSetting = new SystemSetting();
            string sql = string.Format("SELECT * FROM tabLoginPPS WHERE LoginUserId = '{0}';", (id ?? "").Replace("'", "''"));

            DataTable dataTable = m_adapter.getTable(dbPath, sql);

            if ((dataTable != null) && (dataTable.Rows.Count > 0))
            {
                string sysLastLoginDateTime = dataTable.Rows[0]["SysLastestLoginDateTime"].ToString();
                string sysLoginUserCreateDateTime = dataTable.Rows[0]["SysLoginUserCreateDateTime"].ToString();

                systemSetting.SysLoginUserId = id;
                systemSetting.SysLoginUserName = dataTable.Rows[0]["LoginUserName"].ToString();
                systemSetting.SysLoginUserPW = dataTable.Rows[0]["LoginUserPW"].ToString();
                if (!string.IsNullOrEmpty(sysLastLoginDateTime))
                {
                    systemSetting.SysLastestLoginDateTime = Convert.ToDateTime(sysLastLoginDateTime);
                }
                if (!string.IsNullOrEmpty(sysLoginUserCreateDateTime))
                {
                    systemSetting.SysLoginUserCreateDateTime = Convert.ToDateTime(sysLoginUserCreateDateTime);
                }
                systemSetting.SysLoginPpsType = dataTable.Rows[0]["LoginPpsType"].ToString();
            }
            return systemSetting;
        }

        /// <summary>
        /// Returns every user of the given type except the one named admin. When none match it
        /// returns null instead of an empty table, so callers must null-check. The enum is written
        /// as its integer inside quotes; for example, type 2 gives LoginPpsType = '2'.
        /// </summary>
        public DataTable GetUserSystemSetting(Global.UserType type)
        {
            string sql = string.Format("SELECT * FROM tabLoginPPS WHERE LoginPpsType = '{0}'and LoginUserName <> 'admin';", (int)type);

            DataTable dataTable = m_adapter.getTable(dbPath, sql);

            if ((dataTable != null) && (dataTable.Rows.Count > 0))
            {
                return dataTable;
            }

            return null;
        }

        /// <summary>
        /// Finds the most recently logged-in user of a type. Rows whose login time is NULL are
        /// dropped and the rest are copied into a clone with the same schema. Rows with an
        /// empty-string time are then filtered out and the remainder sorted newest first. Returns
        /// null when every row's time is NULL or on any exception, and an empty SystemSetting when
        /// the type has no rows at all.
        /// </summary>
        public SystemSetting GetLastestLoginUserName(UserType uType)
        {
            SystemSetting systemSetting = new SystemSetting();
            string sql = string.Format("select * from tabLoginPPS where LoginPpsType = '{0}';",(int)uType);

            DataTable myTable = m_adapter.getTable(dbPath, sql);
            if (null != myTable && myTable.Rows.Count > 0)
            {
                int nNull = 0;
                DataTable tblRtn = myTable.Clone();
                DataRow dr = null;
                try
                {
                    foreach (DataRow row in myTable.Rows)
                    {
                        if (DBNull.Value == row["SysLastestLoginDateTime"])
                        {
                            nNull += 1;
                        }
                        else
                        {
                            // the row with a login time that is not null will be copied to new table
                            dr = tblRtn.NewRow();
                            dr.ItemArray = row.ItemArray;
                            tblRtn.Rows.Add(dr);
                        }
                    }

                    if (null != tblRtn && tblRtn.Rows.Count > 0)
                    {
                        // AddUserSystemSetting writes an empty string, not NULL, so such users
                        // pass the DBNull check but are removed here. If that leaves nothing,
                        // drs[0] throws and the catch returns null. Times stored as yyyy-MM-dd
                        // HH:mm:ss sort newest first whether they are compared as text or as
                        // dates.
                        DataRow[] drs = tblRtn.Select("SysLastestLoginDateTime <> ''","SysLastestLoginDateTime desc");
                        // Positional indexes rely on the table's column order matching the INSERT
                        // list: 0 is the id, 1 the type, 2 the name and 5 the last login time. The
                        // password is not copied.
                        systemSetting.SysLoginUserId = drs[0].ItemArray[0].ToString();
                        systemSetting.SysLoginPpsType = drs[0].ItemArray[1].ToString();
                        systemSetting.SysLoginUserName = drs[0].ItemArray[2].ToString();
                        systemSetting.SysLastestLoginDateTime = Convert.ToDateTime(drs[0].ItemArray[5]);
                    }
                    // Tested after the copy so that a type whose rows all have NULL times returns
                    // null rather than an empty object.
                    if (nNull == myTable.Rows.Count)
                    {
                        systemSetting = null;
                    }
                }
                catch { systemSetting = null; }
            }
            return systemSetting;
        }

        /// <summary>
        /// Rejects any name that already exists under any type by returning false. Otherwise it
        /// inserts a user with a GUID id, the MD5 hex of the PIN, the current local time as
        /// creation time and an empty string as last login time. The type is written unquoted as
        /// its integer.
        /// </summary>
        public bool AddUserSystemSetting(Global.UserType type, string userName, string userPin)
        {
            // The hash is lowercase hex and contains no quotes, so it goes into the SQL without
            // escaping.
            string md5Password = md5(userPin);

            string sqlInsert = @"INSERT INTO tabLoginPPS (LoginUserId,LoginPpsType,LoginUserName,LoginUserPW,SysLoginUserCreateDateTime,SysLastestLoginDateTime) " +
                "VALUES ('{0}',{1},'{2}','{3}','{4}','{5}');";

            string sql = string.Format(@"SELECT * FROM tabLoginPPS WHERE LoginUserName = '{0}'", userName.Replace("'", "''"));

            DataTable dataTable = m_adapter.getTable(dbPath, sql);
            if ((dataTable != null) && (dataTable.Rows.Count > 0))
            {
                return false;
            }
            else
            {
                string sqlTemp = string.Format(sqlInsert, System.Guid.NewGuid().ToString(), (int)type, userName.Replace("'", "''"), md5Password, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "");

                // The outcome of exec is not checked; true is returned once the statement has run
                // without throwing.
                m_adapter.exec(dbPath, sqlTemp);
            }

            return true;
        }



        /// <summary>
        /// Returns true whether or not a row matched. An exception from exec propagates instead of
        /// becoming false.
        /// </summary>
        public bool DeleteUserSystemSetting(string userid)
        {
            string delete = "DELETE FROM tabLoginPPS WHERE LoginUserId = '{0}'";

            string sql = string.Format(delete, (userid ?? "").Replace("'", "''"));

            m_adapter.exec(dbPath, sql);

            return true;
        }

        /// <summary>
        /// Hashes the new password the same way as AddUserSystemSetting, so stored values stay
        /// comparable. Returns true even when no row has that id.
        /// </summary>
        public bool UpdateUserSystemSetting(string userid, string pwd)
        {
            string md5pwd = md5(pwd);
            
            string update = "UPDATE tabLoginPPS SET LoginUserPW = '{0}' WHERE LoginUserId = '{1}';";

            string sql = string.Format(update, md5pwd, (userid ?? "").Replace("'", "''"));

            m_adapter.exec(dbPath, sql);

            return true;
        }

        /// <summary>
        /// The WHERE compares the stored column directly with strPassword, which is not hashed
        /// here, so callers must pass the stored MD5 hex for the row to match. Returns true even
        /// when no row matched. It returns false only if formatting or exec throws, for example
        /// when strUserName is null.
        /// </summary>
        public bool UpdateLastLoginTime(UserType loginUserType, string strUserName, string strPassword, DateTime lastLoginTime)
        {
            string update;

            try
            {
                update = "UPDATE tabLoginPPS SET SysLastestLoginDateTime = '{0}' Where LoginUserName='{1}' and LoginUserPW='{2}' and LoginPpsType = '{3}';";

                string sql = string.Format(update, lastLoginTime.ToString("yyyy-MM-dd HH:mm:ss"), strUserName.Replace("'", "''"), (strPassword ?? "").Replace("'", "''"), (int)loginUserType);

                m_adapter.exec(dbPath, sql);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the 32-character lowercase hex MD5 of the input's ASCII bytes. Encoding.ASCII
        /// turns characters outside ASCII into '?' before hashing, and a null input throws.
        /// </summary>
        public string md5(string inputString)
        {
            using MD5 md5Hash = MD5.Create();
            // Convert the input string to a byte array and compute the hash.  
            byte[] data = md5Hash.ComputeHash(System.Text.Encoding.ASCII.GetBytes(inputString));
            // Create a new Stringbuilder to collect the bytes  
            // and create a string.  
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data   
            // and format each one as a hexadecimal string.  
            for (int i = 0; i < data.Length; i++)
            {
                // x2 pads each byte to two digits, so 0x0A becomes 0a, which keeps the output at
                // exactly 32 characters.
                sBuilder.Append(data[i].ToString("x2"));
            }
            // Return the hexadecimal string.  
            return sBuilder.ToString();
        }

        /// <summary>
        /// Any exception, including one from a null userName, yields true, so a failed lookup
        /// reports the name as taken.
        /// </summary>
        public bool IsExistUserName(string userName)
        {
            try
            {
                string sql = string.Format("SELECT * FROM tabLoginPPS WHERE LoginUserName = '{0}';",userName.Replace("'", "''"));

                DataTable dataTable = m_adapter.getTable(dbPath, sql);

                if ((dataTable != null) && (dataTable.Rows.Count > 0))
                {
                    //已经存在该用户名称
                    return true;
                }
                else
                {
                    //用户名称还末存在
                    return false;
                }
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Returns the stored connection type as an int, or 1 (PPSConnType.USB) when the table has
        /// no row. A non-numeric cell throws.
        /// </summary>
        public int GetConsoleConnType()
        {
            String sql = "select ConnectionType from TabConnectionType limit 1;";
            DataTable dataTable = m_adapter.getTable(dbPath, sql);
            int iConnType = (int)PPSConnType.USB;
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                iConnType = Convert.ToInt32(dataTable.Rows[0]["ConnectionType"].ToString());
            }
            return iConnType;
        }

        /// <summary>
        /// Reads only the first row. With no row the returned object has IP null and Port 0.
        /// </summary>
        public EthernetSetting GetConsoleEthernetSetting()
        {
            String sql = "select IP,Port from TabEthernetSetting limit 1;";
            DataTable dataTable = m_adapter.getTable(dbPath, sql);
            EthernetSetting setting = new EthernetSetting();
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                setting.IP = dataTable.Rows[0]["IP"].ToString();
                setting.Port = Convert.ToInt32(dataTable.Rows[0]["Port"].ToString());
            }
            return setting;
        }

        /// <summary>
        /// Reads the same IP and Port columns as the Ethernet query, but from TabUSBSetting, with
        /// the same defaults when the table is empty.
        /// </summary>
        public USBSetting GetConsoleUsbSetting()
        {
            String sql = "select IP,Port from TabUSBSetting limit 1;";
            DataTable dataTable = m_adapter.getTable(dbPath, sql);
            USBSetting setting = new USBSetting();
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                setting.IP = dataTable.Rows[0]["IP"].ToString();
                setting.Port = Convert.ToInt32(dataTable.Rows[0]["Port"].ToString());
            }
            return setting;
        }

        /// <summary>
        /// The UPDATE has no WHERE clause, so it overwrites every row and writes nothing when the
        /// table is empty. True is returned in both cases, since no row is ever inserted here.
        /// </summary>
        public bool SaveConnType(int connType)
        {
            string sql = string.Format("update TabConnectionType set ConnectionType = {0};", connType);

            try
            {
                m_adapter.exec(dbPath, sql);

                return true;
            }
            catch
            {

                return false;
            }
        }

        /// <summary>
        /// Like SaveConnType, this updates all rows and creates none. A null IP is stored as an
        /// empty string, and setting itself must not be null.
        /// </summary>
        public bool SaveEthernetSetting(EthernetSetting setting)
        {            
            string sql = string.Format("update TabEthernetSetting set IP = '{0}', Port = {1};", 
                (setting.IP ?? "").Replace("'", "''"), setting.Port);

            try
            {
                m_adapter.exec(dbPath, sql);

                return true;
            }
            catch
            {

                return false;
            }
        }

        /// <summary>
        /// 获取语音录放、通话时长、挂断等全局变量的信息
        /// </summary>
        /// <returns></returns>
        public ParamSetting GetSendRecvParam()
        {
            // Fills one ParamSetting from three tables in turn, reading only the first row of
            // each; a table with no row leaves its fields at 0 or null. Any exception, such as a
            // NULL cell that Convert.ToInt32 cannot cast, discards the partial result and returns
            // null.
            ParamSetting setting = new ParamSetting(); //用于返回参数
            string sql_record = "select VoiceRecordDefault from tabVoiceRecordSetting;";
            try
            {
                //录音设置参数
                DataTable dt_record = m_adapter.getTable(dbPath, sql_record);
                DataRow dr_record = null;
                if (dt_record != null && dt_record.Rows.Count > 0)
                {
                    dr_record = dt_record.Rows[0];
                    setting.VoiceRecord = Convert.ToInt32(dr_record["VoiceRecordDefault"]);
                }
                //通话时长/挂断设置参数
                string sql_time = "select CallTimeLimit,HangTime from tabVoiceCallSetting;";
                DataTable dt_time = m_adapter.getTable(dbPath, sql_time);
                DataRow dr_time = null;
                if (dt_time != null && dt_time.Rows.Count > 0)
                {
                    dr_time = dt_time.Rows[0];
                    setting.CallTimeLimit = Convert.ToInt32(dr_time["CallTimeLimit"]);
                    setting.HangTime = Convert.ToInt32(dr_time["HangTime"]);
                }

                //读取存储路径
                string sql_filepath = "select * from tabUserDataPath;";
                DataTable dt_filepath = m_adapter.getTable(dbPath, sql_filepath);
                DataRow dr_filepath = null;
                if (dt_filepath != null && dt_filepath.Rows.Count > 0)
                {
                    dr_filepath = dt_filepath.Rows[0];
                    setting.PathType = Convert.ToInt32(dr_filepath["PathType"]);
                    setting.DefinePath = dr_filepath["CustomPath"].ToString();
                }

                return setting;
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// Overwrites PathType and CustomPath in every row of tabUserDataPath; GetSendRecvParam
        /// reads them back from the first row.
        /// </summary>
        public bool SetUserDataPath(int pathType, string path)
        {
            String sql = string.Format("update tabUserDataPath set PathType={0},CustomPath='{1}';", pathType, (path ?? "").Replace("'", "''"));
            try
            {
                m_adapter.exec(dbPath, sql);

                return true;
            }
            catch
            {

                return false;
            }
        }

        /// <summary>
        /// Runs two separate statements. If the second throws, the HangTime change has already been
        /// written and false is returned. CallTimeLimit is not changed here.
        /// </summary>
        public bool SetVoiceParam(int recordOnOff, int hangTime)
        {
            try
            {
                string sql = string.Format("update tabVoiceCallSetting set HangTime = {0};", hangTime);

                m_adapter.exec(dbPath, sql);

                string sql1 = string.Format("update tabVoiceRecordSetting set VoiceRecordDefault = {0};", recordOnOff);

                m_adapter.exec(dbPath, sql1);

                return true;
            }
            catch
            {

                return false;
            }
        }

        #region 用于PasswordDlg类密码输入错误控制
        /// <summary>
        /// Holds the window length and maximum failed attempts for password entry;
        /// GetPwdControlGlobalSetting fills in 600 and 3 when its table is empty.
        /// </summary>
        public class PWDControlGlobalSetting
        {
            public PWDControlGlobalSetting()
            {  }
            public int ResetTimeDur { get; set; }
            public int TotalErrorCount { get; set; }
        }

        /// <summary>
        /// Per-user failure state: when the counting window started, kept as text, and how many
        /// wrong entries have been made within it.
        /// </summary>
        public class PWDControlUserSetting
        {
            public PWDControlUserSetting()
            { }
            public string ResetTimeStamp { get; set; }
            public int CurrentErrorInputCount { get; set; }
        }

        /// <summary>
        /// 读取PassWord全局设置
        /// </summary>
        /// <returns></returns>
        public PWDControlGlobalSetting GetPwdControlGlobalSetting()
        {
            PWDControlGlobalSetting pwdControlGlobalSetting = new PWDControlGlobalSetting();
            string sql = "Select ResetTimeDur,TotalErrorCount From tabPwdControlGlobal;";            
            DataTable dataTable = m_adapter.getTable(dbPath,sql);
            if ((dataTable != null) && (dataTable.Rows.Count > 0))
            {
                pwdControlGlobalSetting.ResetTimeDur = Convert.ToInt32(dataTable.Rows[0]["ResetTimeDur"]);
                pwdControlGlobalSetting.TotalErrorCount = Convert.ToInt32(dataTable.Rows[0]["TotalErrorCount"]);
            }
            else
            {
                //系统设置未赋值，则使用默认设定:10分钟窗口时间，最大错误次数为3次
                pwdControlGlobalSetting.ResetTimeDur = 600;
                pwdControlGlobalSetting.TotalErrorCount = 3;
            }
            return pwdControlGlobalSetting;
        }
        /// <summary>
        /// 读取PassWord用户设置
        /// </summary>
        /// <returns></returns>
        public PWDControlUserSetting GetPwdControlUserSetting(bool isRead)
        {
            // Reads only the Type 0 row. With none, it returns an empty timestamp and a zero
            // count, the same as the overload without a flag.
            PWDControlUserSetting pwdControlUserSetting = new PWDControlUserSetting();
            int nType = 0; //用户设置，type为0，全局设置type为1
            string sql = string.Format("Select ResetTimeStamp,CurrentErrorInputCount From tabPwdControlUser Where Type = {0};",nType);
            DataTable dataTable = m_adapter.getTable(dbPath, sql);
            if ((dataTable != null) && (dataTable.Rows.Count > 0))
            {
                pwdControlUserSetting.ResetTimeStamp = dataTable.Rows[0]["ResetTimeStamp"].ToString();
                pwdControlUserSetting.CurrentErrorInputCount = Convert.ToInt32(dataTable.Rows[0]["CurrentErrorInputCount"]);
            }
            else
            {
                //若用户设置未赋值，则使用默认设定
                pwdControlUserSetting.ResetTimeStamp = "";
                pwdControlUserSetting.CurrentErrorInputCount = 0;
            }
            return pwdControlUserSetting;
        }

        /// <summary>
        /// 读取PassWord用户设置
        /// </summary>
        /// <returns></returns>
        public PWDControlUserSetting GetPwdControlUserSetting()
        {
            // Same query and defaults as the overload that takes a flag.
            PWDControlUserSetting pwdControlUserSetting = new PWDControlUserSetting();
            int nType = 0; //用户设置，type为0，全局设置type为1
            string sql = string.Format("Select ResetTimeStamp,CurrentErrorInputCount From tabPwdControlUser Where Type = {0};", nType);
            DataTable dataTable = m_adapter.getTable(dbPath, sql);
            if ((dataTable != null) && (dataTable.Rows.Count > 0))
            {
                pwdControlUserSetting.ResetTimeStamp = dataTable.Rows[0]["ResetTimeStamp"].ToString();
                pwdControlUserSetting.CurrentErrorInputCount = Convert.ToInt32(dataTable.Rows[0]["CurrentErrorInputCount"]);
            }
            else
            {
                //若用户设置未赋值，则使用默认设定
                pwdControlUserSetting.ResetTimeStamp = "";
                pwdControlUserSetting.CurrentErrorInputCount = 0;
            }
            return pwdControlUserSetting;
        }

        /// <summary>
        /// 写入PassWord用户设置
        /// </summary>
        /// <param name="setting">用户设置</param>
        /// <returns></returns>
        public bool SetPwdControlUserSetting(PWDControlUserSetting setting)
        {
            // Only UPDATEs the Type 0 row and never inserts one. When that row is missing the
            // write has no effect, the getters keep returning their defaults, and the result is
            // still true.
            int nType = 0;
            m_adapter.exec(dbPath,string.Format("Update tabPwdControlUser Set ResetTimeStamp='{0}', CurrentErrorInputCount={1} Where Type = {2};",(setting.ResetTimeStamp ?? "").Replace("'", "''"),setting.CurrentErrorInputCount,nType));            
            return true;
        }
        #endregion
    }
}
