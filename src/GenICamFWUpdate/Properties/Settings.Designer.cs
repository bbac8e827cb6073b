namespace GenICamFWUpdate.Properties
{
    /// <summary>
    /// The user's settings, kept between runs of the program; Form1.SaveSettings stores them.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TransportFile
        {
            get { return ((string)(this["TransportFile"])); }
            set { this["TransportFile"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UpdateFileDir
        {
            get { return ((string)(this["UpdateFileDir"])); }
            set { this["UpdateFileDir"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int SearchInterfaceTimeout
        {
            get { return ((int)(this["SearchInterfaceTimeout"])); }
            set { this["SearchInterfaceTimeout"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int SearchDeviceTimeout
        {
            get { return ((int)(this["SearchDeviceTimeout"])); }
            set { this["SearchDeviceTimeout"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Info")]
        public global::RalreRen.LogLevel LogLevel
        {
            get { return ((global::RalreRen.LogLevel)(this["LogLevel"])); }
            set { this["LogLevel"] = value; }
        }
    }
}
