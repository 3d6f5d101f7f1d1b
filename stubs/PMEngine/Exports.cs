// Stand-in for the native PM engine DLLs (not available here): the export types the IxroVo
// wrappers point at. They are empty except where the stand-in itself keeps a field.
namespace IxroVo
{
    using System;

    public struct HelperServiceBrokerWin_Export { }
    public struct PMGUIBridgeWin_Export { }
    public struct CommandManagerWin_Export { }
    public struct OperationManagerWin_Export { }
    public struct PMOperationWin_Export { }
    public struct PMDisplayViewManager_Export { }
    public struct DataServiceWin_Export { }
    public struct PropertyManagerWin_Export { }
    public struct PMTaskObserverWin_Export { }
    public struct PMConferenceHost_Export { }
    public struct PMLiveDomainWin_Export { }
    public struct NotificationManagerWin_Export { }
    public struct PMPBCWin_Export { }
    public struct NativeListenerMap { }
    public struct NativeMapSeed { }

    public struct PMPlayerWin_Export
    {
        public int m_LoggedIn;
        public int m_AreaX, m_AreaY, m_AreaWidth, m_AreaHeight;
    }

    public struct ExtendedDisplayControllerWin_Export
    {
        public int m_AttachedTargetID;
    }

    /// <summary>
    /// Holds a GCHandle of the managed delegate the engine calls back.
    /// </summary>
    public struct PMJobDelegateWrapper
    {
        public IntPtr m_Handle;
    }

    public struct PMPBCGUIDelegateWrapper
    {
        public IntPtr m_Handle;
    }

    public unsafe struct PMJobRunner_Export
    {
        public PMJobDelegateWrapper* m_pDelegate;
    }
}
