namespace IxroVo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// NSS command, argument, property and notification names
    /// </summary>
    public sealed class NSSConstants
    {
        /// <summary>
        /// the return code of command
        /// </summary>
        public const string ReturnCode = "ErrorCode";
        /// <summary>
        /// the event name
        /// </summary>
        public const string EventName = "EventName";
        /// <summary>
        /// Arg- Job Name Request to StopPlayback
        /// </summary>
        public const string CMD_ARG_JobName = "JobName";
        /// <summary>
        /// NSS Command Set Role Attribute
        /// </summary>
        public const string CMD_SetRoleAttribute = "PM_PBC_CMD_Set_Attributes";
        /// <summary>
        /// NSS Command Set Role Attribute, arg Role Type
        /// </summary>
        public const string CMD_SetRoleAttribute_ARG_ROLETYPE = "RoleType";
        /// <summary>
        /// NSS Command Set Role Attribute, arg UserName
        /// </summary>
        public const string CMD_SetRoleAttribute_ARG_USERNAME = "UserName";
        /// <summary>
        /// NSS Command Set Role Attribute, arg Password
        /// </summary>
        public const string CMD_SetRoleAttribute_ARG_PASSWORD = "Password";
        /// <summary>
        /// NSS Command Set Admin Password
        /// </summary>
        public const string CMD_SetAdminPasswd = "SetAdminPassword";
        /// <summary>
        /// NSS Command Set Admin Password, arg Old Password
        /// </summary>
        public const string CMD_SetAdminPasswd_Arg_OldPassword = "OldPassword";
        /// <summary>
        /// NSS Command Set Admin Password, arg New Password
        /// </summary>
        public const string CMD_SetAdminPasswd_Arg_NewPassword = "NewPassword";
        /// <summary>
        /// NSS Command Set Admin Password, arg Password(when new admin)
        /// </summary>
        public const string CMD_SetAdminPasswd_Arg_Password = "Password";
        /// <summary>
        /// NSS Command ResetAdminPassword
        /// </summary>
        public const string CMD_ResetAdminPasswd = "ResetAdminPassword";
        /// <summary>
        /// NSS Command GetJoinerList
        /// </summary>
        public const string CMD_GetJoinerList = "GetJoinerList";
        /// <summary>
        /// NSS Command GetCameraList
        /// </summary>
        public const string CMD_GetCameraList = "GetCameraList";
        /// <summary>
        /// NSS Command Get Speakphone
        /// </summary>
        public const string CMD_GetSpeakphone = "GetSpeakphone";
        /// <summary>
        /// NSS Command Acquire Camera
        /// </summary>
        public const string CMD_AcquireCamera = "AcquireCamera";
        /// <summary>
        /// NSS Command Release Camera
        /// </summary>
        public const string CMD_ReleaseCamera = "ReleaseCamera";
        /// <summary>
        /// NSS Command Acquire/Release Camera, Arg JoinerID
        /// </summary>
        public const string CMD_ARG_RequestCameraJoinerID = "JoinerID";
        /// <summary>
        /// NSS Command Release Camera, Arg Token
        /// </summary>
        public const string CMD_ARG_CameraToken = "Token";
        /// <summary>
        /// NSS Command Transfer, to Transfer
        /// </summary>
        public const string CMD_Transfer = "NS_CMD_Transfer";
        /// <summary>
        /// NSS Command Transfer, arg Next Name
        /// </summary>
        public const string CMD_Transfer_ARG_NextName = "NextName";
        /// <summary>
        /// NSS Command Transfer, arg Feature Name
        /// </summary>
        public const string CMD_Transfer_ARG_FeatureID = "FeatureID";
        /// <summary>
        /// NSS Command Transfer, arg Force transfer
        /// </summary>
        public const string CMD_Transfer_ARG_Force = "Force";
        /// <summary>
        /// NSS Command Transfer, arg Enable USB back channel
        /// </summary>
        public const string CMD_Transfer_ARG_EnableUSBBackChannel = "EnableUSBBackChannel";
        /// <summary>
        /// NSS Command Transfer, arg Enable remote cursor
        /// </summary>
        public const string CMD_Transfer_ARG_EnableRemoteCursor = "EnableRemoteCursor";
        /// <summary>
        /// NSS Command Transfer, arg Display Mode
        /// </summary>
        public const string CMD_Transfer_ARG_DisplayMode = "DisplayMode";
        /// <summary>
        /// NSS Command Transfer, arg Display ID
        /// </summary>
        public const string CMD_Transfer_ARG_DisplayID = "DisplayID";
        /// <summary>
        /// NSS Command Transfer, Event name
        /// </summary>
        public const string CMD_Transfer_Event_Name = "EventName";
        /// <summary>
        /// NSS Command Transfer, Event Done
        /// </summary>
        public const string CMD_Transfer_Event_Done = "EventDone";
        /// <summary>
        /// NSS Command Stop Feature
        /// </summary>
        public const string CMD_StopFeature = "NSS_CMD_StopFeature";
        /// <summary>
        /// NSS Command Stop Feature, arg Target joiner
        /// </summary>
        public const string CMD_StopFeature_ARG_TargetJoiner = "JoinerID";
        /// <summary>
        /// NSS Command Stop Feature, arg requester
        /// </summary>
        public const string CMD_StopFeature_ARG_Requester = "Requester";
        /// <summary>
        /// NSS Command Stop Feature, arg FeatureID
        /// </summary>
        public const string CMD_StopFeature_ARG_FeatureID = "FeatureID";
        /// <summary>
        /// NSS Command Suspend Feature
        /// </summary>
        public const string CMD_SuspendFeature = "NSS_CMD_SuspendFeature";
        /// <summary>
        /// NSS Command Suspend Feature, arg Target joiner
        /// </summary>
        public const string CMD_SuspendFeature_ARG_TargetJoiner = "JoinerID";
        /// <summary>
        /// NSS Command Suspend Feature, arg requester
        /// </summary>
        public const string CMD_SuspendFeature_ARG_Requester = "Requester";
        /// <summary>
        /// NSS Command Suspend Feature, arg FeatureID
        /// </summary>
        public const string CMD_SuspendFeature_ARG_FeatureID = "FeatureID";
        /// <summary>
        /// NSS Command Resume Feature
        /// </summary>
        public const string CMD_ResumeFeature = "NSS_CMD_ResumeFeature";
        /// <summary>
        /// NSS Command Resume Feature, arg Target joiner
        /// </summary>
        public const string CMD_ResumeFeature_ARG_TargetJoiner = "JoinerID";
        /// <summary>
        /// NSS Command Resume Feature, arg requester
        /// </summary>
        public const string CMD_ResumeFeature_ARG_Requester = "Requester";
        /// <summary>
        /// NSS Command Resume Feature, arg FeatureID
        /// </summary>
        public const string CMD_ResumeFeature_ARG_FeatureID = "FeatureID";
        /// <summary>
        /// NSS Command StartFeatureRequest
        /// </summary>
        public const string CMD_StartFeatureRequest = "NS_CMD_Replay";
        /// <summary>
        /// NSS Command StartFeatureRequest, Arg FeatureID
        /// </summary>
        public const string CMD_StartFeatureRequest_ARG__FeatureID = "FeatureID";
        /// <summary>
        /// NSS Command CheckAdminExist
        /// </summary>
        public const string CMD_CheckAdminExist = "CheckAdminExist";
        /// <summary>
        /// NSS Command CheckAdminExist, Arg Admin Exist
        /// </summary>
        public const string CMD_CheckAdminExist_ARG_AdminExist = "AdminExist";
        /// <summary>
        /// NSS Command CheckPresentState
        /// </summary>
        public const string CMD_CheckPresentState = "NSS_CMD_CheckPresentState";
        /// <summary>
        /// NSS Command CheckPresentState, arg State
        /// </summary>
        public const string CMD_CheckPresentState_ARG_State = "State";
        /// <summary>
        /// NSS ADM Command Change To Conference control
        /// </summary>
        public const string CMD_Change2ConfCtrl = "ChangeToConfCtrl";
        /// <summary>
        /// NSS ADM Command Change To Conference control
        /// </summary>
        public const string CMDHandler_ControlMode_Change2ConfCtrl = "ChangeToConfCtrl";
        /// <summary>
        /// NSS ADM Command Change To Normal
        /// </summary>
        public const string CMD_Change2ConfNormal = "ChangeToNormal";
        /// <summary>
        /// NSS ADM Command Change To Normal
        /// </summary>
        public const string CMDHandler_Change2ConfNormal = "ChangeToNormal";
        /// <summary>
        /// NSS ADM Command Change To Normal
        /// </summary>
        public const string CMDHandler_ControlMode_Change2ConfNormal = "ChangeToNormal";
        /// <summary>
        /// NSS ADM Command Add Joiner
        /// </summary>
        public const string CMD_AddJoiner = "AddJoiner";
        /// <summary>
        /// NSS ADM Command Add Joiner, JoinerID.
        /// </summary>
        public const string CMD_AddJoiner_ARG_JoinerID = "JoinerID";
        /// <summary>
        /// NSS ADM Command Add Joiner, CMDHandler Name.
        /// </summary>
        public const string CMDHandler_Adm_AddJoiner = "AddJoiner";
        /// <summary>
        /// NSS ADM Command Remove Joiner
        /// </summary>
        public const string CMD_RemoveJoiner = "RemoveJoiner";
        /// <summary>
        /// NSS ADM Command Remove Joiner , JoinerID.
        /// </summary>
        public const string CMD_RemoveJoiner_ARG_JoinerID = "JoinerID";
        /// <summary>
        /// NSS ADM Command Remove Joiner, CMDHandler Name.
        /// </summary>
        public const string CMDHandler_Adm_RemoveJoiner = "RemoveJoiner";
        /// <summary>
        /// NSS ADM Command Update Adm UI For Play.
        /// </summary>
        public const string CMD_UpdateAdmUIPlay = "UpdateAdmUIPlay";
        /// <summary>
        /// NSS ADM Command Update Adm UI For Play, arg Presenter(not used now).
        /// </summary>
        public const string CMD_UpdateAdmUIPlay_ARG_Presenter = "Presenter";
        /// <summary>
        /// NSS ADM Command Update Adm UI For Play, arg Feature ID.
        /// </summary>
        public const string CMD_UpdateAdmUIPlay_ARG_FeatureName = "FeatureName";
        /// <summary>
        /// NSS ADM Command Update Adm UI For Play, CMDHandler name.
        /// </summary>
        public const string CMDHandler_Adm_UpdateAdmUIPlay = "UpdateAdmUIPlay";
        /// <summary>
        /// NSS ADM Command Update Adm UI For Play, CMDHandler arg presenter(Not used yet, but to be needed for future).
        /// </summary>
        public const string CMDHandler_Adm_UpdateAdmUIPlay_ARG_Presenter = "Presenter";
        /// <summary>
        /// NSS ADM Command Update Adm UI For Play, CMDHandler arg Feature ID.
        /// </summary>
        public const string CMDHandler_Adm_UpdateAdmUIPlay_ARG_FeatureName = "FeatureName";
        /// <summary>
        /// NSS ADM Command Update Adm UI For Stop.
        /// </summary>
        public const string CMD_UpdateAdmUIStop = "UpdateAdmUIStop";
        /// <summary>
        /// NSS ADM Command Update Adm UI For Stop, arg Presenter(not used now).
        /// </summary>
        public const string CMD_UpdateAdmUIStop_ARG_Presenter = "Presenter";
        /// <summary>
        /// NSS ADM Command Update Adm UI For Stop, arg Feature ID.
        /// </summary>
        public const string CMD_UpdateAdmUIStop_ARG_FeatureName = "FeatureName";
        /// <summary>
        /// NSS ADM Command Update Adm UI For Stop, CMDHandler name.
        /// </summary>
        public const string CMDHandler_Adm_UpdateAdmUIStop = "UpdateAdmUIStop";
        /// <summary>
        /// NSS ADM Command Update Adm UI For Stop, CMDHandler arg presenter(Not used yet, but to be needed for future).
        /// </summary>
        public const string CMDHandler_Adm_UpdateAdmUIStop_ARG_Presenter = "Presenter";
        /// <summary>
        /// NSS ADM Command Update Adm UI For Stop, CMDHandler arg Feature ID.
        /// </summary>
        public const string CMDHandler_Adm_UpdateAdmUIStop_ARG_FeatureName = "FeatureName";
        /// <summary>
        /// NSS ADM Command Update Adm UI For Full-Screen.
        /// </summary>
        public const string CMD_UpdateAdmUIFullScreen = "UpdateAdmUIFullScreen";
        /// <summary>
        /// NSS ADM Command Update Adm UI For Full-Screen, arg Presenter(not used now).
        /// </summary>
        public const string CMD_UpdateAdmUIFullScreen_ARG_Presenter = "Presenter";
        /// <summary>
        /// NSS ADM Command Update Adm UI For Full-Screen, arg status.
        /// </summary>
        public const string CMD_UpdateAdmUIFullScreen_ARG_Status = "Status";
        /// <summary>
        /// NSS ADM Command Update Adm UI For Full-Screen, CMDHandler name.
        /// </summary>
        public const string CMDHandler_Adm_UpdateAdmUIFullScreen = "UpdateAdmUIFullScreen";
        /// <summary>
        /// NSS ADM Command Update Adm UI For Full-Screen, CMDHandler arg presenter(Not used yet, but to be needed for future).
        /// </summary>
        public const string CMDHandler_Adm_UpdateAdmUIFullScreen_ARG_Presenter = "Presenter";
        /// <summary>
        /// NSS ADM Command Update Adm UI For Full-Screen, CMDHandler arg status.
        /// </summary>
        public const string CMDHandler_Adm_UpdateAdmUIFullScreen_ARG_Status = "Status";
        /// <summary>
        /// NSS ADM Command Add Joiner Status Observer
        /// </summary>
        public const string CMD_AddJoinerStatusObserver = "AddJoinerStatusObserver";
        /// <summary>
        /// NSS ADM Command Add Joiner Status Observer, ObserverID.
        /// </summary>
        public const string CMD_AddJoinerStatusObserverARG_ObserverID = "ObserverID";
        /// <summary>
        /// NSS ADM Command Add Joiner Status Observer, CMDHandler name.
        /// </summary>
        public const string CMDHandler_AddJoinerStatusObserver = "AddJoinerStatusObserver";
        /// <summary>
        /// NSS ADM Command Remove Joiner Status Observer
        /// </summary>
        public const string CMD_RemoveJoinerStatusObserver = "RemoveJoinerStatusObserver";
        /// <summary>
        /// NSS ADM Command Remove Joiner Status Observer, ObserverID.
        /// </summary>
        public const string CMD_RemoveJoinerStatusObserverARG_ObserverID = "ObserverID";
        /// <summary>
        /// NSS ADM Command Remove Joiner Status Observer, CMDHandler name.
        /// </summary>
        public const string CMDHandler_RemoveJoinerStatusObserver = "RemoveJoinerStatusObserver";
        /// <summary>
        /// NSS ADM Command Observer AddJoiner
        /// </summary>
        public const string CMD_ObserverAddJoiner = "AddJoiner";
        /// <summary>
        /// NSS ADM Command Observer AddJoiner, JoinerID.
        /// </summary>
        public const string CMD_ObserverAddJoiner_ARG_JoinerID = "JoinerID";
        /// <summary>
        /// NSS ADM Command Observer RemoveJoiner
        /// </summary>
        public const string CMD_ObserverRemoveJoiner = "RemoveJoiner";
        /// <summary>
        /// NSS ADM Command Observer RemoveJoiner, JoinerID.
        /// </summary>
        public const string CMD_ObserverRemoveJoiner_ARG_JoinerID = "JoinerID";
        /// <summary>
        /// NSS ADM Command Request Mirror Permission by Transmitter
        /// </summary>
        public const string CMD_RequestMirrorPermission = "RequestMirrorPermission";
        /// <summary>
        /// NSS ADM Command Response Mirror Permission by Receiver
        /// </summary>
        public const string CMD_ResponseMirrorPermission = "ResponseMirrorPermission";
        /// <summary>
        /// NSS Command Set Audio Mute
        /// </summary>
        public const string CMD_SetAudioMute = "SetAudioMute";
        /// <summary>
        /// NSS Command Set Audio Mute, arg Index(for Camera and Mic setting)
        /// </summary>
        public const string CMD_SetAudioMute_ARG_Index = "Index";
        /// <summary>
        /// NSS Command Get Audio Mute
        /// </summary>
        public const string CMD_GetAudioMute = "GetAudioMute";
        /// <summary>
        /// NSS Command Audio Mute, arg Mute
        /// </summary>
        public const string CMD_GetAudioMute_ARG_Mute = "Mute";
        /// <summary>
        /// NSS Command Set Audio Volume
        /// </summary>
        public const string CMD_SetAudioVolume = "SetAudioVolume";
        /// <summary>
        /// NSS Command Audio Volume, arg Index(for Camera and Mic setting)
        /// </summary>
        public const string CMD_SetAudioVolume_ARG_Index = "Index";
        /// <summary>
        /// NSS Command Get Audio Volume
        /// </summary>
        public const string CMD_GetAudioVolume = "GetAudioVolume";
        /// <summary>
        /// NSS Command Audio Volume, arg Volume
        /// </summary>
        public const string CMD_GetAudioVolume_ARG_Volume = "Volume";

        /// <summary>
        /// NSS Command Request Pairing PassCode
        /// </summary>
        public const string CMD_RequestPairingPassCode = "RequestPairingPassCode";

        /// <summary>
        /// NSS Command Check Pairing PassCode
        /// </summary>
        public const string CMD_CheckPairingPassCode = "CheckPairingPassCode";

        /// <summary>
        /// NSS Command Check Pairing PassCode, arg Request Code
        /// </summary>
        public const string CMD_CheckPairingPassCode_ARG_RequestCode = "RequestCode";

        /// <summary>
        /// NSS Command Check Pairing PassCode, arg Pass Code
        /// </summary>
        public const string CMD_CheckPairingPassCode_ARG_PassCode = "PassCode";

        /// <summary>
        /// NSS Command Check Pairing PassCode, arg Name
        /// </summary>
        public const string CMD_CheckPairingPassCode_ARG_Name = "Name";

        /// <summary>
        /// NSS Command Check Pairing PassCode, arg Mac Address
        /// </summary>
        public const string CMD_CheckPairingPassCode_ARG_MacAddress = "MacAddress";

        /// <summary>
        /// NSS Command Check Pairing PassCode, arg IP
        /// </summary>
        public const string CMD_CheckPairingPassCode_ARG_IP = "IP";

        /// <summary>
        /// NSS Command Check Pairing PassCode, arg ReCheck
        /// </summary>
        public const string CMD_CheckPairingPassCode_ARG_ReChecked = "ReCheck";

        /// <summary>
        /// NSS Command Check Pairing PassCode, Return Code Name
        /// </summary>
        public const string CMD_CheckPairingPassCode_Return_Code = "ErrorCode";

        /// <summary>
        /// NSS Command Request Closing PassCode Window
        /// </summary>
        public const string CMD_RequestClosingPassCodeWindow = "RequestClosingPassCodeWindow";

        /// <summary>
        /// NSS Command Check Pairing Data
        /// </summary>
        public const string CMD_CheckPairingData = "CheckPairingData";

        /// <summary>
        /// NSS Command Check Pairing Data, arg Name
        /// </summary>
        public const string CMD_CheckPairingData_ARG_Name = "Name";

        /// <summary>
        /// NSS Command Check Pairing Data, arg Mac Address
        /// </summary>
        public const string CMD_CheckPairingData_ARG_MacAddress = "MacAddress";

        /// <summary>
        /// NSS Command Check Pairing Data, arg IP
        /// </summary>
        public const string CMD_CheckPairingData_ARG_IP = "IP";

        /// <summary>
        /// NSS Command Check Receiver Activate
        /// </summary>
        public const string CMD_CheckReceiverActivate = "CheckReceiverActivate";

        /// <summary>
        /// NSS Command Receiver Permit Mirroring
        /// </summary>
        public const string CMD_ReceiverPermitMirroring = "ReceiverPermitMirroring";

        /// <summary>
        /// NSS Command GetAirViewAddress
        /// </summary>
        public const string CMD_GetAirViewAddress = "GetAirViewAddress";

        /// <summary>
        /// NSS Command GetPlayerAttributes
        /// </summary>
        public const string CMD_GetPlayerAttributes = "GetPlayerAttributes";

        /// <summary>
        /// NSS Command GetPlayerAttributes, Ret Mute
        /// </summary>
        public const string CMD_GetPlayerAttributes_ARG_Mute = "Mute";

        /// <summary>
        /// NSS Command GetPlayerAttributes, Ret Volume
        /// </summary>
        public const string CMD_GetPlayerAttributes_ARG_Volume = "Volume";

        /// <summary>
        /// NSS Command GetPlayerAttributes, Ret RadioBand.
        /// </summary>
        public const string CMD_GetPlayerAttributes_ARG_RadioBand = "RadioBand";

        /// <summary>
        /// NSS Command GetPlayerAttributes, Ret Resolution.
        /// </summary>
        public const string CMD_GetPlayerAttributes_ARG_Resolution = "Res";

        /// <summary>
        /// NSS Command GetPlayerAttributes, ARG AirViewAddress
        /// </summary>
        public const string CMD_GetPlayerAttributes_ARG_AirViewAddress = "AirViewAddress";

        /// <summary>
        /// NSS Command EnableUSBBackChannel
        /// </summary>
        public const string CMD_EnableUSBBackChannel = "USBBackChannelEnable";

        /// <summary>
        /// NSS Command EnableUSBBackChannel, ARG Enable
        /// </summary>
        public const string CMD_EnableUSBBackChannel_ARG_Enable = "Enable";

        /// <summary>
        /// NSS Command Enable RemoteCursor
        /// </summary>
        public const string CMD_EnableRemoteCursor = "RemoteCursorEnable";

        /// <summary>
        /// NSS Command Enable RemoteCursor, Arg_Enable
        /// </summary>
        public const string CMD_EnableRemoteCursor_ARG_Enable = "Enable";

        /// <summary>
        /// NSS Command Set Radio Band
        /// </summary>
        public const string CMD_SetRadioBand = "SetRadioBand";

        /// <summary>
        /// NSS Command Set Radio Band, arg Index
        /// </summary>
        public const string CMD_SetRadioBand_ARG_Index = "Index";

        /// <summary>
        /// NSS Command Get Radio Band
        /// </summary>
        public const string CMD_GetRadioBand = "GetRadioBand";

        /// <summary>
        /// NSS Command Get Radio Band, arg Index
        /// </summary>
        public const string CMD_GetRadioBand_ARG_Index = "Index";

        /// <summary>
        /// Property flag Is admin exist
        /// </summary>
        public const string PROPERTY_IsAdminExist = "IsAdminExist";

        /// <summary>
        /// Property flag Is conference control disable(Receiver Option)
        /// </summary>
        public const string PROPERTY_IsConferenceControlDisable = "IsConferenceControlDisable";

        /// <summary>
        /// Property flag Is Rx to control back channel
        /// </summary>
        public const string PROPERTY_IsRxControlBackChannel = "IsRxControlBackChannel";

        /// <summary>
        /// NSS Command GetResolution.
        /// </summary>
        public const string CMD_GetResolution = "GetResolution";

        /// <summary>
        /// NSS Command SetResolution.
        /// </summary>
        public const string CMD_SetResolution = "SetResolution";

        /// <summary>
        /// NSS Command SetResolution, ARG Index.
        /// </summary>
        public const string CMD_SetResolution_ARG_Index = "Index";

        /// <summary>
        /// Notification Share Session Started by receiver.
        /// </summary>
        public const string Notify_DS_ShareSessionStarted = "NotifyDS_ShareSessionStarted";
        /// <summary>
        /// Notification Share Session Started, From Joiner Id.
        /// </summary>
        public const string Notify_DS_ShareSessionStarted_ARG_FromJoinerID = "FromJoinerID";
        /// <summary>
        /// Notification Share Session Started, Arg Session Id.
        /// </summary>
        public const string Notify_DS_ShareSessionStarted_ARG_SessionID = "SessionID";
        /// <summary>
        /// Notification Share Session Started, Arg Joiner Count.
        /// </summary>
        public const string Notify_DS_ShareSessionStarted_ARG_JoinerCount = "JoinerCount";
        /// <summary>
        /// Notification Share Session Started, Arg Joiner Id key base(Joiner+Index, index is 0 based).
        /// </summary>
        public const string Notify_DS_ShareSessionStarted_ARG_JoinerID_Base = "Joiner";
        /// <summary>
        /// Notification Share Session Started, Arg Shared File Count.
        /// </summary>
        public const string Notify_DS_ShareSessionStarted_ARG_FileCount = "FileCount";
        /// <summary>
        /// Notification Share Session Started, Arg Shared File Id key base(File+Index, index is 0 based).
        /// </summary>
        public const string Notify_DS_ShareSessionStarted_ARG_FileID_Base = "File";

        /// <summary>
        /// Notification Share Session Stopped by receiver.
        /// </summary>
        public const string Notify_DS_ShareSessionStopped = "NotifyDS_ShareSessionStopped";
        /// <summary>
        /// Notification Share Session Stopped, From Joiner Id.
        /// </summary>
        public const string Notify_DS_ShareSessionStopped_ARG_FromJoinerID = "FromJoinerID";
        /// <summary>
        /// Notification Share Session Stopped, Arg Session Id.
        /// </summary>
        public const string Notify_DS_ShareSessionStopped_ARG_SessionID = "SessionID";
        /// <summary>
        /// Notification Share Session Stopped, Arg Joiner Count.
        /// </summary>
        public const string Notify_DS_ShareSessionStopped_ARG_JoinerCount = "JoinerCount";
        /// <summary>
        /// Notification Share Session Stopped, Arg Joiner Id key base(Joiner+Index, index is 0 based).
        /// </summary>
        public const string Notify_DS_ShareSessionStopped_ARG_JoinerID_Base = "Joiner";

        /// <summary>
        /// NSS Command EnterFullViewMode, Now only used for PM1300
        /// </summary>
        public const string CMD_EnterFullViewMode = "EnterFullViewMode";

        /// <summary>
        /// NSS Command LeaveFullViewMode, Now only used for PM1300
        /// </summary>
        public const string CMD_LeaveFullViewMode = "LeaveFullViewMode";

        /// <summary>
        /// Notification from DS, Inform Wall Render Window(Now that's not used.)
        /// </summary>
        public const string Notify_InformWall_VideoRender_Name = "InformWall_VideoRender_Name";
    }

    /// <summary>
    /// PMPlayer wrapper for managed cpp
    /// </summary>
    public sealed partial class PMPlayerManaged : IDisposable
    {
        #region Constructor Part
        /// <summary>
        /// constructor
        /// </summary>
        [Category("IxroVo")]
        [Description("PMPlayer wrapper for managed cpp")]
        public unsafe PMPlayerManaged()
        {
            // The native player object is created here and its pointer is held for the life of
            // this wrapper. Every constructed instance owns its own native player, so callers
            // should dispose each one rather than share one pointer between wrappers.
            this.m_pPMPlayer = NativeMethods.CreatePMPlayerWin_Export();
        }

        /// <summary>
        /// Finalizer body
        /// </summary>
        private void OnFinalize()
        {
            // The finalizer path calls the same Dealloc as explicit disposal, so native memory is
            // reclaimed even when Dispose is never called.
            this.Dealloc();
        }
        #endregion

        #region Wrapper Each Vars and functions

        /// <summary>
        /// Return Export class(Inter-class define)
        /// </summary>
        public unsafe PMPlayerWin_Export* GetPlayerExport()
        {
            // This hands out the raw native pointer without transferring ownership. It stays valid
            // only until Dispose or finalization runs Dealloc, so callers must not keep it beyond
            // this object's lifetime.
            return this.m_pPMPlayer;
        }
        #endregion

        #region IDisposable Member Part
        /// <summary>
        /// Destructor body
        /// </summary>
        private void OnDestruct()
        {
            // The destructor body shares Dealloc with Dispose and the finalizer, so all three exit
            // paths release native state the same way.
            this.Dealloc();
        }

        /// <summary>
        /// Destructor for C#
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Dealloc runs whether disposing is true or false, so the release does not depend on
            // which path reached it. The attribute allows corrupted-state exceptions raised by the
            // native teardown to be caught by a handler instead of ending the process outright.
            this.Dealloc();
        }

        /// <summary>
        /// Destructor for C#
        /// </summary>
        public void Dispose()
        {
            // The release happens before finalization is suppressed. If Dispose(true) throws, the
            // finalizer stays registered and can still attempt the release.
            this.Dispose(true);
            // Once Dealloc has run explicitly, the finalizer is no longer needed, and suppressing
            // it avoids a second pass through Dealloc from the finalizer thread.
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Variables

        /// <summary>
        /// This pointer is owned by this wrapper. It comes from CreatePMPlayerWin_Export and is
        /// released through Dealloc.
        /// </summary>
        private unsafe PMPlayerWin_Export* m_pPMPlayer;
        /// <summary>
        /// This field is never assigned in this file, so it stays null unless other code sets it.
        /// </summary>
        private BelongingsManagerManaged m_pBelongingsManager;
        /// <summary>
        /// This field is never assigned in this file, so it stays null unless other code sets it.
        /// </summary>
        private CommandManagerManaged m_pCommandManager;
        #endregion
    }
}

namespace IxroVo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ExtendedDisplayController wrapper for managed cpp
    /// </summary>
    public sealed partial class ExtendedDisplayControllerManaged : IDisposable
    {
        #region Constructor Part
        /// <summary>
        /// constructor
        /// </summary>
        [Category("IxroVo")]
        [Description("ExtendedDisplayController wrapper for managed cpp")]
        public unsafe ExtendedDisplayControllerManaged()
        {
            // The pointer comes from a Get-style export rather than a Create call. This wrapper
            // only clears its own reference and never frees the native object.
            this.m_pExtendedDisplayControllerWin_Export = NativeMethods.GetExtendedDisplayController_Export();
        }

        /// <summary>
        /// Destructor body
        /// </summary>
        private unsafe void OnDestruct()
        {
            // Only the managed reference is cleared. Whatever object the export returned is left
            // alive.
            this.m_pExtendedDisplayControllerWin_Export = null;
        }
        #endregion

        #region IDisposable Member Part
        /// <summary>
        /// Destructor for C#
        /// </summary>
        protected unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The pointer is cleared only on the explicit Dispose path. A finalizer call with
            // false leaves the field as it is.
            if (disposing)
            {
                // Clearing the field makes any later use of this wrapper see null instead of a
                // pointer whose target it does not control.
                this.m_pExtendedDisplayControllerWin_Export = null;
            }
        }

        /// <summary>
        /// Destructor for C#
        /// </summary>
        public void Dispose()
        {
            // The call passes true, so the pointer is cleared. Repeating Dispose just assigns null
            // again.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Variables
        /// <summary>
        /// This pointer is not owned here, because it is obtained from
        /// GetExtendedDisplayController_Export and never freed by this class.
        /// </summary>
        private unsafe ExtendedDisplayControllerWin_Export* m_pExtendedDisplayControllerWin_Export;
        #endregion
    }

    #region Notification Callback Functions
    /// <summary>
    /// Notification listener wrapper for managed cpp
    /// </summary>
    public sealed class NotificationManaged : IDisposable
{
    #region Constructor Part

    /// <summary>
    /// constructor
    /// </summary>
    public NotificationManaged(NotificationHandler _d)
    {
        // The handler is attached at construction time. A null _d leaves the invocation list
        // empty, so raising the event does nothing.
        ListenerEvent += _d;
    }

    /// <summary>
    /// Destructor body
    /// </summary>
    private void OnDestruct()
    {
    }
    #endregion


    #region Event Part
        /// <summary>
        /// This backing field holds the whole multicast list and is read by raise_ListenerEvent.
        /// Subclasses cannot exist because the class is sealed, so protected has the same effect as
        /// private here.
        /// </summary>
        protected NotificationHandler OnListenerEvent;

        /// <summary>
        /// Custom accessors replace the compiler-generated event, so add and remove are not
        /// synchronized. Subscribing from several threads at once can lose a handler.
        /// </summary>
        public event NotificationHandler ListenerEvent
        {
            add
            {
                // Delegate.Combine with a null list returns the new handler alone. Adding the same
                // handler twice makes it run twice per raise.
                OnListenerEvent = (NotificationHandler)Delegate.Combine(OnListenerEvent, value);
            }
            remove
            {
                // Delegate.Remove removes only the last matching entry. Removing the final handler
                // leaves the field null, and raise then does nothing.
                OnListenerEvent = (NotificationHandler)Delegate.Remove(OnListenerEvent, value);
            }
        }

        /// <summary>
        /// This is called by whoever delivers notifications. The dictionary is passed on unchanged,
        /// so every handler receives the same instance and sees changes made by earlier handlers.
        /// </summary>
        public void raise_ListenerEvent(Dictionary<string, object> p)
        {
            // The list is copied into a local first, so a remove on another thread between the
            // null check and the call cannot turn the call into a null invocation.
            NotificationHandler handler = OnListenerEvent;
            // If no handler is attached, the notification is dropped without error.
            if (handler != null)
            {
                // Handlers run in subscription order. An exception from one of them stops the
                // later ones and propagates to the caller.
                handler( p);
            }
        }
    #endregion

    #region IDisposable Member Part
        /// <summary>
        /// Destructor for C#
        /// </summary>
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        /// <summary>
        /// Destructor for C#
        /// </summary>
        public void Dispose()
        {
            // Dispose(bool) is empty, so disposing this listener does not detach its handlers.
            // Remove them through ListenerEvent if needed.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    #endregion

    #region Variables
    #endregion
}

/// <summary>
/// NotificationManager wrapper for managed cpp
/// </summary>
public sealed class NotificationManagerManaged : IDisposable
{
    #region Constructor Part
    /// <summary>
    /// constructor
    /// </summary>
    [Description("NotificationManager wrapper for managed cpp")]
    [Category("IxroVo")]
    public unsafe NotificationManagerManaged()
    {
        // The pointer comes from a Get-style export and is not owned, so nothing here frees it.
        this.m_pNotificationManager_Export = NativeMethods.GetNotificationManagerWin_Export();
    }

    /// <summary>
    /// Destructor body
    /// </summary>
    private unsafe void OnDestruct()
    {
        // Only the reference is dropped. The native notification manager is left alive.
        this.m_pNotificationManager_Export = null;
    }
    #endregion


    #region IDisposable Member Part
    /// <summary>
    /// Destructor for C#
    /// </summary>
    protected unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // The field is cleared only on the explicit Dispose path, not when called with false.
        if (disposing)
        {
            // This is the same clearing as OnDestruct, so either exit leaves the wrapper holding
            // null.
            this.m_pNotificationManager_Export = null;
        }
    }

    /// <summary>
    /// Destructor for C#
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion

    #region Variables
    /// <summary>
    /// This pointer is obtained from GetNotificationManagerWin_Export and is not freed by this
    /// class.
    /// </summary>
    private unsafe NotificationManagerWin_Export* m_pNotificationManager_Export;
    #endregion
}
    #endregion
}
