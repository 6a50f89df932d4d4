/*
 * Plain data objects for console settings: a login-user record, Ethernet and USB endpoints that
 * each hold an IP and a port, and a set of voice and storage parameters. There is also a
 * connection-type enum, whose integer values are what get stored. None of these types touch
 * storage themselves; the data-access class fills them from table rows and writes their values
 * back. The two endpoint types can be cloned field by field.
 */
using System;
using DatabaseAdapter;

namespace Business.SystemData
{
    public enum PPSConnType
    {
        USB = 1,
        Ethernet = 2,
        /// <summary>
        /// Bluetooth takes the next value after Ethernet, which is 3. Reordering or inserting
        /// members would change what a stored integer means.
        /// </summary>
        Bluetooth
    }

    public class SystemSetting
    {
        private String sysloginuserid = "";
        private String sysloginppstype = "";
        private String sysloginusername = "";
        private String sysloginuserpw = "";
        /// <summary>
        /// Not nullable, so a record read without a creation time keeps DateTime.MinValue instead
        /// of showing that the value is absent.
        /// </summary>
        private DateTime sysLoginUserCreateDateTime;
        /// <summary>
        /// Nullable, so a user who has never logged in can be told apart; it stays null when the
        /// stored value is empty.
        /// </summary>
        private DateTime? syslastestlogindatetime;

        public SystemSetting()
        {
            this.sysloginuserid = "";
        }

        public String SysLoginUserId
        {
            get { return this.sysloginuserid; }
            set { this.sysloginuserid = value; }
        }

        public String SysLoginPpsType
        {
            get { return this.sysloginppstype; }
            set { this.sysloginppstype = value; }
        }

        public String SysLoginUserName
        {
            get { return this.sysloginusername; }
            set { this.sysloginusername = value; }
        }

        public String SysLoginUserPW
        {
            get { return this.sysloginuserpw; }
            set { this.sysloginuserpw = value; }
        }

        public DateTime SysLoginUserCreateDateTime
        {
            get { return this.sysLoginUserCreateDateTime; }
            set { this.sysLoginUserCreateDateTime = value; }
        }

        public DateTime? SysLastestLoginDateTime
        {
            get { return this.syslastestlogindatetime; }
            set { this.syslastestlogindatetime = value; }
        }
    }

    public class EthernetSetting : ICloneable
    {
        private string _ip;
        private int _port;

        public EthernetSetting()
        {
        }

        public string IP
        {
            get { return _ip; }
            set { _ip = value; }
        }

        public int Port
        {
            get { return _port; }
            set { _port = value; }
        }

        #region ICloneable 成员

        /// <summary>
        /// Copies both fields into a new instance. IP is an immutable string, so the copy shares no
        /// mutable state with the source.
        /// </summary>
        public object Clone()
        {
            EthernetSetting setting = new EthernetSetting();
            setting.IP = IP;
            setting.Port = Port;
            return setting;
        }

        #endregion

        /// <summary>
        /// Delegates to object.Equals, so equality stays reference equality: a clone is not Equal
        /// to its source even with the same IP and port.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
    }

    /// <summary>
    /// Same shape as EthernetSetting, an IP and a port, but filled from its own table.
    /// </summary>
    public class USBSetting:ICloneable
    {
        private string _ip;
        private int _port;
        public USBSetting()
        {
        }

        public string IP
        {
            get { return _ip; }
            set { _ip = value; }
        }

        public int Port
        {
            get { return _port; }
            set { _port = value; }
        }
        #region ICloneable 成员

        public object Clone()
        {
            USBSetting setting = new USBSetting();
            setting.IP = IP;
            setting.Port = Port;
            return setting;
        }

        #endregion

        /// <summary>
        /// As in EthernetSetting, this compares references only.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
    }

    /// <summary>
    /// Carries values that are read from several separate tables. Any field whose table has no row
    /// keeps its default of 0 or null.
    /// </summary>
    public class ParamSetting
    {
        private int _voiceRecord;
        private int _hangTime;
        private int _pathType;
        private string _definePath;
        private int _callTimeLimit;

        public ParamSetting()
        { }

        public int VoiceRecord
        {
            get { return _voiceRecord; }
            set { _voiceRecord = value; }
        }

        public int HangTime
        {
            get { return _hangTime; }
            set { _hangTime = value; }
        }

        public int PathType
        {
            get { return _pathType; }
            set { _pathType = value; }
        }

        public string DefinePath
        {
            get { return _definePath; }
            set { _definePath = value; }
        }

        public int CallTimeLimit
        {
            get { return _callTimeLimit; }
            set { _callTimeLimit = value; }
        }

    }
}
