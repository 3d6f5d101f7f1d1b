/*
 * Defines shared string keys as static fields: notification names for domain status changes and
 * belongings scans, two live domain identifiers, and a player config log file key.
 */
namespace NSSModel
{
    class PMSystemDefines
    {
        public static string PM_NOTIFICATION_DOMAIN_STATUS_CHANGE = "PM_Notification_Domain_Status_Changed";
        public static string PM_LIVEDOMAIN_LAN = "LiveDomain_Lan";

        /// <summary>
        /// The Jingle notification name and domain identifier follow the same pairing as the LAN
        /// ones above.
        /// </summary>
        public static string PM_NOTIFICATION_JINGLEDOMAIN_STATUS_CHANGE = "PM_Notification_JingleDomain_Status_Changed";
        public static string PM_LIVEDOMAIN_JINGLE = "LiveDomain_Jingle";

		public static string PM_NOTIFICATION_BELONGINGS_SCAN_STATUS = "PM_Notification_Belongings_Scan_Status";

        public static string PM_PLAYER_CONFIG_LOGFILE = "PM_Player_Config_LogFile";
    }
}
