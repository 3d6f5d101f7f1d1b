/*
 * Asks the user, in a modal OK/Cancel prompt, whether to allow a mirror request, then sends the
 * answer back as a command. Show reads localized text from Functions.ini and sets the owning
 * panel's imStop_Mode. The reply carries ErrorCode 0 for OK and 1 otherwise.
 */
using TalviVel;
using NSSModel;
using System.Collections.Generic;
using System.Windows;
using IxroVo;

namespace DraveRia
{
    public class RequestMirrorPermission
    {
        string m_ResponseCMD;
        NewAdminControlPanel m_Panel;
        PBCCommandAssistant m_CommandAssistant;

        public RequestMirrorPermission (NewAdminControlPanel owner, string cmdName, PBCCommandAssistant cmdAss)
        {
            m_ResponseCMD = cmdName;
            m_Panel = owner;
            m_CommandAssistant = cmdAss;
        }

        public void Show ()
        {
            // The ini file is disposed as soon as both strings are read, before the prompt blocks.
            GetIniFile iniFunctions = new GetIniFile(InitWindow.UiFolder + "\\Functions.ini");
            string title = GuiService.GetDefaultGuiService().GetLanuageString(iniFunctions.GetStrValue("PairingWindow", "WARNING", "WARNING"), "PairingWindow", "Warning");
            string message = " " + GuiService.GetDefaultGuiService().GetLanuageString(iniFunctions.GetStrValue("AdminControlPanel", "LABEL_STOP_MENU0", "ALLOW_MIRROR"), "AdminControlPanel", "Stop");
            iniFunctions.Dispose();
            MessageBoxResult result = System.Windows.MessageBox.Show(
                NSSServer.GetDefaultNSSServer().GetCurrentLoginRecord().m_Name + message, title, MessageBoxButton.OKCancel, MessageBoxImage.Question, MessageBoxResult.No);
            Dictionary<string, object> argument = new Dictionary<string, object> ();
            // Any result other than OK, including closing the dialog, counts as a refusal.
            if (result == MessageBoxResult.OK) {
                argument["ErrorCode"] = 0;
                m_Panel.imStop_Mode = "stop";
                if (m_Panel.m_Setting.MirrorMode == 1) {
                    // A display is attached only when MirrorMode is 1 and a controller exists.
                    // Otherwise the reply is still sent and the screen mirror is left unchanged.
                    ExtendedDisplayControllerManaged displayMgr = ExtendedDisplayControllerManaged.defaultExtendedDisplayController();
                    if (displayMgr != null) {
                        displayMgr.AttachExtendedDisplay();
                        string iNewDeviceName = displayMgr.AttachedDeviceName;
                        int iNewTargetId = displayMgr.AttachedTargetID;
                        // The screen mirror is pointed at the device name that was just attached.
                        m_Panel.m_ScreenMirror.CurrentMode = NSSScreenMirror.MirrorMode.kSM_ExtendedMode;
                        m_Panel.m_ScreenMirror.ExtendedDisplayName = iNewDeviceName;
                    }
                }
            }
            else {
                argument["ErrorCode"] = 1;
                m_Panel.imStop_Mode = "disconnect";
            }

            // A nonzero result is only logged, and the panel state set above is kept.
            if (m_CommandAssistant.IssueTo(NSSServer.GetDefaultNSSServer().PlaybackController, m_ResponseCMD, argument) != 0) {
                PMSystem.OutputDebugMessage("CMD_EnableRemoteCursor_ARG_Enable failed!!!");
            }
            // The identity check keeps a newer request stored on the panel from being cleared.
            if (m_Panel.m_requestJob == this)
                m_Panel.m_requestJob = null;
        }
    }
}
