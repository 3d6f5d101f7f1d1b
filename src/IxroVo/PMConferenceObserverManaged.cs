/*
 * Provides managed wrappers for conference services. PMConferenceObserverManaged forwards status
 * changes to an IPMConferenceObserver and stores an opaque window-handle object.
 * ConferenceHostReturnCallManaged keeps reply handlers plus optional user data, which it adds to
 * each input dictionary before calling them. PMConferenceHostManaged gets the conference-host
 * export from NativeMethods and carries string constants for a role-info command and its keys,
 * while PMLiveDomainManaged just keeps the export pointer it is given. None of these Dispose
 * methods frees native memory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
namespace IxroVo
{
    #region PMConferenceObserverManaged
     public interface IPMConferenceObserver
    {
        void OnStatusChange(UInt32 Status, Dictionary<string, Object> DetailInfo);
    }

    public sealed class PMConferenceObserverManaged : IDisposable
    {
        public IPMConferenceObserver m_Observer;
        public Object m_ObsWinHandle;

        public PMConferenceObserverManaged(IPMConferenceObserver Observer)
        {
            m_Observer = Observer;
        }


        public void OnStatusChange(UInt32 Status, Dictionary<string, Object> DetailInfo)
        {
            // The observer is not checked, so an observer passed as null surfaces as a
            // NullReferenceException here rather than at construction.
            m_Observer.OnStatusChange(Status, DetailInfo);
        }

        /// <summary>
        /// The handle is stored exactly as given and returned unchanged by GetObserverWinHandle.
        /// This class never inspects it.
        /// </summary>
        public void SetObserverWinHandle(Object handle)
        {
            m_ObsWinHandle = handle;
        }

        public Object GetObserverWinHandle()
        {
            return m_ObsWinHandle;
        }

        protected void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    #endregion
    #region ConferenceHostReturnCallManaged
    public delegate void ConferenceHostReturnHandler(Dictionary<string, Object> InData, Dictionary<string, Object> OutData);

    public sealed class ConferenceHostReturnCallManaged : IDisposable
    {
        protected ConferenceHostReturnHandler OnListenerEvent;
        protected Object m_UserData;
        public ConferenceHostReturnCallManaged(ConferenceHostReturnHandler _d, Object userData)
        {
            ListenerEvent += _d;
            m_UserData = userData;
        }
		/// <summary>
		/// Behaves like the two-argument form with null user data, so raise_ListenerEvent adds no
		/// UserData entry.
		/// </summary>
		public ConferenceHostReturnCallManaged(ConferenceHostReturnHandler _d)
        {
            ListenerEvent += _d;
			m_UserData = null;
        }

        public event ConferenceHostReturnHandler ListenerEvent
        {
            add { OnListenerEvent = (ConferenceHostReturnHandler)Delegate.Combine(OnListenerEvent, value); }
            remove { OnListenerEvent = (ConferenceHostReturnHandler)Delegate.Remove(OnListenerEvent, value); }
        }

        public void raise_ListenerEvent(Dictionary<string, Object> InData, Dictionary<string, Object> OutData)
        {
            // When no handler is attached, nothing happens, and InData is not modified either.
            if (OnListenerEvent != null)
            {
                Object uData = m_UserData;
                // Adds or overwrites the UserData key only when user data was supplied. For
                // example, an instance built with userData 7 gives every handler
                // InData["UserData"] == 7. In that case InData must be non-null and writable.
                if (uData != null) InData["UserData"] = uData;
                OnListenerEvent(InData, OutData);
            }
        }

        protected void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    #endregion

    #region PMConferenceHostManaged
    public sealed class PMConferenceHostManaged : IDisposable
    {
        unsafe PMConferenceHost_Export* m_pConferenceHost_Export;

        private readonly List<PMConferenceObserverManaged> m_ObsList = new List<PMConferenceObserverManaged>();

        /// <summary>
        /// The command name and its two argument keys are const, so their values are compiled into
        /// every assembly that uses them.
        /// </summary>
        public const string CMD_SetHostRoleInfo = "PM_PBC_CMD_Set_Host_RoleInfo";
        public const string CMD_SetHostRoleInfo_ARG_RoleType = "PM_PBC_CMD_Set_Host_RoleType";
        public const string CMD_SetHostRoleInfo_ARG_Password = "PM_PBC_CMD_Set_Host_Password";


        public const string Info_UserName = "UserName";
        public const string Info_JoinerID = "JoinerID";
        public const String Info_RoleType = "RoleType";
        public const String Info_DefaultFeature = "DefaultFeature";


        [Category("IxroVo")]
        [Description("Conference host wrapper for managed cpp")]
        public unsafe PMConferenceHostManaged()
        {
            m_pConferenceHost_Export = NativeMethods.GetConferenceHostWin_Export();
        }

        protected unsafe void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }
            // Only drops the reference. The export obtained in the constructor is not handed back
            // to NativeMethods.
            m_pConferenceHost_Export = null;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    #endregion
    #region PMLiveDomainManaged
    public sealed class PMLiveDomainManaged : IDisposable
    {
        unsafe PMLiveDomainWin_Export *m_pPMLiveDomainWin_Export;

        [Category("IxroVo")]
        [Description("PMLiveDomain wrapper for managed cpp")]
        public unsafe PMLiveDomainManaged(PMLiveDomainWin_Export* pExport)
        {
            // Stores the caller's pointer as is. Neither this class nor its Dispose clears or
            // frees it.
            this.m_pPMLiveDomainWin_Export = pExport;
        }
        protected void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    #endregion
}
