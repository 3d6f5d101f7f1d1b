using System;
using System.Collections.Generic;
using System.Windows;
using IxroVo;
using TalviVel;
using NSSModel;



namespace DraveRia
{
    /// <summary>
    /// Asks the local user whether a remote participant may mirror this screen and sends the answer
    /// back to the playback controller under the command name given at construction.
    /// </summary>
    public class RequestMirrorPermission
    {
        private string m_ResponseCMD;
        private NewAdminControlPanel m_Panel;
        private PBCCommandAssistant m_CommandAssistant;
        public RequestMirrorPermission(NewAdminControlPanel owner, string cmdName, PBCCommandAssistant cmdAss)
        {
            this.m_ResponseCMD = cmdName;
            this.m_Panel = owner;
            this.m_CommandAssistant = cmdAss;

        }
        public void Show()
        {
            TalviVel.GetIniFile ini = new TalviVel.GetIniFile(InitWindow.UiFolder + "\\Functions.ini");
            String warningTitle = GuiService.GetDefaultGuiService().GetLanuageString(ini.GetStrValue("PairingWindow", "WARNING", "WARNING"), "PairingWindow", "Warning");
            String requestingMirrorDisplay = " " + GuiService.GetDefaultGuiService().GetLanuageString(ini.GetStrValue("AdminControlPanel", "LABEL_STOP_MENU0", "ALLOW_MIRROR"), "AdminControlPanel", "Stop");
            ini.Dispose();
            // The message is the logged-in record's name followed by the localized text, which
            // starts with a space so the two read as one sentence.
            MessageBoxResult result = MessageBox.Show(NSSServer.GetDefaultNSSServer().GetCurrentLoginRecord().m_Name + requestingMirrorDisplay, warningTitle, MessageBoxButton.OKCancel, MessageBoxImage.Question, MessageBoxResult.No);
            Dictionary<string, Object> response = new Dictionary<string,object>();
            if (result == MessageBoxResult.OK)
            {
                // The playback controller gets ErrorCode 0 for allow and 1 for refuse; this code
                // sends nothing else.
                response["ErrorCode"] = 0;
                this.m_Panel.imStop_Mode = "stop";
                // Only MirrorMode 1 attaches an extended display; otherwise the mirror mode is
                // left as it is.
                if (this.m_Panel.m_Setting.MirrorMode == 1)
                {
                    ExtendedDisplayControllerManaged extendedDisplayController = ExtendedDisplayControllerManaged.defaultExtendedDisplayController();
                    if (extendedDisplayController != null)
                    {
                        String extendedDisplayName = "";
                        extendedDisplayController.AttachExtendedDisplay();
                        extendedDisplayName = extendedDisplayController.AttachedDeviceName;
                        uint extendedTargetID = extendedDisplayController.AttachedTargetID;
                        this.m_Panel.m_ScreenMirror.CurrentMode = NSSScreenMirror.MirrorMode.kSM_ExtendedMode;
                        this.m_Panel.m_ScreenMirror.ExtendedDisplayName = extendedDisplayName;
                    }
                }
            }
            else
            {
                response["ErrorCode"] = 1;
                this.m_Panel.imStop_Mode = "disconnect";
            }
            int retVal = m_CommandAssistant.IssueTo(NSSServer.GetDefaultNSSServer().PlaybackController, this.m_ResponseCMD,
                response, 0u, false, false);
            if (retVal != 0)
            {
                PMSystem.OutputDebugMessage("CMD_EnableRemoteCursor_ARG_Enable failed!!!");
            }
            // Clears the panel's pending request only if it still points at this one, so a newer
            // request is kept.
            if (this.m_Panel.m_requestJob == this)
                this.m_Panel.m_requestJob = null;
         
        }
    }
}
