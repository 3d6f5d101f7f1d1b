using System;
using System.Collections.Generic;
using System.Net;
using System.Windows;
using IxroVo;
using NSSModel;

namespace DraveRia
{
    /// <summary>
    /// The start: reads the settings, sets up the interface language and the receivers named on
    /// the command line, logs in to the first of them and shows the panel.
    /// </summary>
    public class InitWindow
    {
        public static string UiFolder = AppDomain.CurrentDomain.BaseDirectory + @"UI\Default";
        public static string HostName = Dns.GetHostName();
        public static string sDefaultLoginPwd = "";
        /// <summary>
        /// 0 shows NewAdminControlPanel, 1 shows PanelForm.
        /// </summary>
        public static int m_AdminPanelMode = 0;
        /// <summary>
        /// One row per receiver on the command line; the first row uses the default server.
        /// </summary>
        internal static List<MultiCastAttendeeInfoForListBox> m_ServerList = new List<MultiCastAttendeeInfoForListBox>();

        [STAThread]
        public static void Main(string[] args)
        {
            AppSetting setting = new AppSetting();
            sDefaultLoginPwd = setting.DefaultLoginPassword;
            m_AdminPanelMode = setting.AdminPanelMode;
            new GuiService();
            NSSServer defaultServer = new NSSServer();

            foreach (string receiver in args)
            {
                NSSServer server = m_ServerList.Count == 0 ? defaultServer : new NSSServer();
                nSSServerRecord record = new nSSServerRecord();
                record.m_Server = server;
                record.m_Record = new BelongingsRecordManaged { m_Name = receiver };
                record.m_Feature = new NSSScreenMirror(server);
                m_ServerList.Add(new MultiCastAttendeeInfoForListBox { ServerName = receiver, NSSServerRecord = record });
            }
            if (m_ServerList.Count > 0)
                m_ServerList[0].imConnect_Click();

            Application app = new Application();
            Window panel;
            if (m_AdminPanelMode == 1)
                panel = new PanelForm();
            else
                panel = new NewAdminControlPanel();
            app.Run(panel);
        }
    }
}
