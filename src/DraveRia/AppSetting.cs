using System;
using Microsoft.Win32;

namespace DraveRia
{
    /// <summary>
    /// The program's settings, read from HKCU\RegistryKey with defaults. The constructor registers
    /// the instance as the shared default; the values the panels change are written back.
    /// </summary>
    public class AppSetting
    {
        public delegate void ResolutionTypeChangedEventHandler(object Sender, int oldValue, int newValue);
        public event ResolutionTypeChangedEventHandler ResolutionTypeChanged;

        public string RegistryKey = @"Software\DraveRia";
        public string JoinerID;
        public bool m_bMultiInstance;
        public bool m_bUSBBackChannelEnable;
        public bool m_bRemoteCursorEnable;
        public bool AllowDocShareControl;
        public bool EnableAirView;
        /// <summary>
        /// The receiver's port for the AirView preview.
        /// </summary>
        public string AirViewPort;
        /// <summary>
        /// The password sent when logging in to a receiver whose record asks for one.
        /// </summary>
        public string DefaultLoginPassword;
        /// <summary>
        /// 0 shows the admin control panel, 1 the presenter panel.
        /// </summary>
        public int AdminPanelMode;
        private int m_MirrorMode;
        private int m_ResolutionType;

        public AppSetting()
        {
            Microsoft.Win32.RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryKey);
            JoinerID = (string)Read(key, "JoinerID", null);
            m_bMultiInstance = Convert.ToInt32(Read(key, "MultiInstance", 0)) != 0;
            m_bUSBBackChannelEnable = Convert.ToInt32(Read(key, "USBBackChannelEnable", 1)) != 0;
            m_bRemoteCursorEnable = Convert.ToInt32(Read(key, "RemoteCursorEnable", 1)) != 0;
            AllowDocShareControl = Convert.ToInt32(Read(key, "AllowDocShareControl", 1)) != 0;
            EnableAirView = Convert.ToInt32(Read(key, "EnableAirView", 1)) != 0;
            AirViewPort = Convert.ToString(Read(key, "AirViewPort", "8080"));
            DefaultLoginPassword = Convert.ToString(Read(key, "LoginPassword", ""));
            AdminPanelMode = Convert.ToInt32(Read(key, "AdminPanelMode", 0));
            m_MirrorMode = Convert.ToInt32(Read(key, "MirrorMode", 0));
            m_ResolutionType = Convert.ToInt32(Read(key, "ResolutionType", 0));
            if (key != null)
                key.Close();
            g_Setting = this;
        }

        public static AppSetting GetDefaultSetting()
        {
            return g_Setting;
        }

        /// <summary>
        /// 0 mirrors the screen, 1 mirrors an attached extended display.
        /// </summary>
        public int MirrorMode
        {
            get { return m_MirrorMode; }
            set
            {
                m_MirrorMode = value;
                Write("MirrorMode", value);
            }
        }

        public int ResolutionType
        {
            get { return m_ResolutionType; }
            set
            {
                int oldValue = m_ResolutionType;
                m_ResolutionType = value;
                Write("ResolutionType", value);
                if (oldValue != value && ResolutionTypeChanged != null)
                    ResolutionTypeChanged(this, oldValue, value);
            }
        }

        private static object Read(Microsoft.Win32.RegistryKey key, string name, object defaultValue)
        {
            return key == null ? defaultValue : key.GetValue(name, defaultValue);
        }

        private void Write(string name, int value)
        {
            Microsoft.Win32.RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryKey);
            key.SetValue(name, value);
            key.Close();
        }

        private static AppSetting g_Setting = null;
    }
}
