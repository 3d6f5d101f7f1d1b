/*
 * Represents one server row in a list box, holding its display values, its controls and an
 * nSSServerRecord that bundles the server, login record and feature. The click handlers turn row
 * actions into calls on that server. Connect fills in the record's owner ID and password before
 * logging in. Play and stop check the server's FeatureStatus and pass the record's server and
 * feature to the four mirror helpers. Errors from those calls go to the debug output and are never
 * returned or thrown, so callers get no result.
 */
using System;
using System.Timers;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Interop;
using System.Management;
using System.Windows.Controls.Primitives;
using System.Net.Sockets;
using System.Windows.Media;
using Microsoft.Win32;
using WinForms = System.Windows.Forms;
using IxroVo;
using NSSModel;

namespace DraveRia
{
    class MultiCastAttendeeInfoForListBox
    {
        public string ServerName { get; set; }
        public ImageSource MutePicPath { get; set; }
        public CheckBox SelectBt { get; set; }
        public Image MuteBt { get; set; }
        public Slider VolumeSr { get; set; }
        public nSSServerRecord NSSServerRecord { get; set; }

        public int VolumeValue{ get; set; }
        public bool IsMute { get; set; }

        public bool SelectBtState { get; set; }
        public string SelectColor { get; set; }

        public bool addEventHandler_SelectCb { get; set; }

        public bool addEventHandler_MuteBt { get; set; }

        public bool addEventHandler_VolumeSr { get; set; }

        public void imLogout_Click()
        {
            // Logout is skipped while the feature is preparing; a null record does nothing.
            if((NSSServerRecord != null)
                && (NSSServerRecord.m_Server.FeatureStatus != (int)FeatureState.kNSSServer_FeatureState_Preparing))
            {
                NSSServerRecord.m_Server.Logout();
            }
        }

        /// <summary>
        /// Changes m_OwnerID and m_Password on the shared record itself, so those values stay on
        /// the record after the login attempt.
        /// </summary>
        public void imConnect_Click()
        {
            PMPlayerError iRet;
            if (NSSServerRecord != null)
            {
                AppSetting setting = AppSetting.GetDefaultSetting();
                // With a null JoinerID the owner ID is left at whatever the record already held.
                if (setting.JoinerID != null)
                {
                    // In multi-instance mode the owner ID is the host name followed directly by
                    // the process ID, so instances on one host differ: host "PC1" with process
                    // 4120 gives "PC14120".
                    if (setting.m_bMultiInstance)
                    {
                        NSSServerRecord.m_Record.m_OwnerID = InitWindow.HostName + Process.GetCurrentProcess().Id;
                    }
                    else
                    {
                        NSSServerRecord.m_Record.m_OwnerID = setting.JoinerID;
                    }
                }
                // Only bit 0 of m_Attr is tested: when it is set the password is empty, otherwise
                // the default login password is used.
                if ((NSSServerRecord.m_Record.m_Attr & 1) != 0)
                {
                    NSSServerRecord.m_Record.m_Password = "";
                }
                else
                {
                    NSSServerRecord.m_Record.m_Password = InitWindow.sDefaultLoginPwd;
                }
                iRet = NSSServerRecord.m_Server.Login(NSSServerRecord.m_Record);
                // A failed login is only logged, and the owner ID and password written above stay
                // on the record.
                if (iRet != PMPlayerError.NoError)
                {
                    PMSystem.OutputDebugMessage_F("20191220 - MultiCastAttendeeInfoForListBox - imConnect_Click is called - server name = "+this.ServerName+" - login fail");
                }
            }
        }
     


        public void imPlay_Click()
        {
            // Play acts as a toggle driven by FeatureStatus: None starts, Running suspends, Suspend
            // resumes, and any other status does nothing. NSSServerRecord is not null-checked here, unlike the
            // login and logout handlers.
            if( NSSServerRecord.m_Server.FeatureStatus == (int)FeatureState.kNSSServer_FeatureState_None )
            {
                //Start Feature
                StartMirror(NSSServerRecord.m_Server, NSSServerRecord.m_Feature);
            }
            else if( NSSServerRecord.m_Server.FeatureStatus == (int)FeatureState.kNSSServer_FeatureState_Running )
            {
                //Suspend Feature
                SuspendMirror(NSSServerRecord.m_Server, NSSServerRecord.m_Feature);
            }
            else if( NSSServerRecord.m_Server.FeatureStatus == (int)FeatureState.kNSSServer_FeatureState_Suspend )
            {
                //Resume Feature
                ResumeMirror(NSSServerRecord.m_Server, NSSServerRecord.m_Feature);
            }
        }



        public void imStop_Click()
        {
            // Stop applies only while Running or Suspend, the same states that play can suspend or
            // resume.
            if((NSSServerRecord.m_Server.FeatureStatus == (int)FeatureState.kNSSServer_FeatureState_Running)
                || (NSSServerRecord.m_Server.FeatureStatus == (int)FeatureState.kNSSServer_FeatureState_Suspend))
            {
                StopMirror(NSSServerRecord.m_Server, NSSServerRecord.m_Feature);
            }
        }


        /// <summary>
        /// Needs a current login record: if the server returns none, the method exits without
        /// starting anything or logging.
        /// </summary>
        public void StartMirror(NSSServer server, NSSFeature feature)
        {
            int iRet;
            Dictionary<string, object> config = new Dictionary<string, object>();
            BelongingsRecordManaged cboxrecord = server.GetCurrentLoginRecord();

            if (cboxrecord == null)
            {
                return;
            }

            // The two back-channel keys are added only when IsVersionGreaterThan_EqualTo(1, 0) is
            // true and isRxControlBackChannel is false. In that case the config has three entries;
            // otherwise it holds only "Force".
            if (cboxrecord.IsVersionGreaterThan_EqualTo(1, 0) && !server.isRxControlBackChannel)
            {
                // Both flags are read from the default settings at the moment of starting, so
                // changes made later apply only to the next start.
                config["EnableUSBBackChannel"] = AppSetting.GetDefaultSetting().m_bUSBBackChannelEnable;
                config["EnableRemoteCursor"] = AppSetting.GetDefaultSetting().m_bRemoteCursorEnable;
            }
            config["Force"] = true;

            iRet = server.StartFeature(feature, config);
            // Any nonzero result counts as failure, and it is logged with ServerName rather than
            // passed back to imPlay_Click.
            if (iRet != 0)
            {
                PMSystem.OutputDebugMessage_F("20191220 - MultiCastAttendeeInfoForListBox - StartMirror is called - server name = "+this.ServerName+" StartMirror fail");
            }
        }


        /// <summary>
        /// Called by imPlay_Click only while the status is Running. A nonzero SuspendFeature result
        /// is logged and then dropped.
        /// </summary>
        public void SuspendMirror(NSSServer server, NSSFeature feature)
        {
            int iRet;

            iRet = server.SuspendFeature(feature);
            if (iRet != 0)
            {
                PMSystem.OutputDebugMessage_F("20191220 - MultiCastAttendeeInfoForListBox - SuspendMirror is called - server name = "+this.ServerName+" SuspendMirror fail");
            }
        }



        /// <summary>
        /// Called by imPlay_Click only while the status is Suspend. A nonzero ResumeFeature result
        /// is logged and then dropped.
        /// </summary>
        public void ResumeMirror(NSSServer server, NSSFeature feature)
        {
            int iRet;

            iRet = server.ResumeFeature(feature);
            if (iRet != 0)
            {
                PMSystem.OutputDebugMessage_F("20191220 - MultiCastAttendeeInfoForListBox - ResumeMirror is called - server name = "+this.ServerName+" ResumeMirror fail");
            }
        }
        
        
        /// <summary>
        /// Called by imStop_Click for the Running and Suspend states. A nonzero StopFeature result
        /// is logged and not reported to the caller.
        /// </summary>
        public void StopMirror(NSSServer server, NSSFeature feature)
        {
            int iRet;

            iRet = server.StopFeature(feature);
            if (iRet != 0)
            {
                PMSystem.OutputDebugMessage_F("20191220 - MultiCastAttendeeInfoForListBox - StopMirror is called - server name = "+ this.ServerName +" StopMirror fail");
            }
        }
    }
}
