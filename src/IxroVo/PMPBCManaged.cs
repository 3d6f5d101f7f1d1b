/*
 * Provides playback-controller wrappers. PMPBCGUIDelegateManaged passes feature-start checks and
 * feature or controller status changes to an IPMPBCGUIDelegate. PBCReturnCallManaged gathers reply
 * handlers and tags each call's input with optional user data. PMPBCManaged holds the native
 * playback-controller export and a delegate-wrapper pointer, sends commands to a peer through
 * IssueCommand2Peer, and calls Dealloc when disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace IxroVo
{
    #region PMPBCGUIDelegateManaged
    public interface IPMPBCGUIDelegate
    {
        bool CanFeatureStart(String FeatureName);

        void BeforeFeatureStart(String FeatureName, Object FeatureHandle);

        void OnFeatureStatusChanged(String FeatureName, Object FeatuureHandle, Int32 State, Dictionary<string, Object> Info);

        void OnPBCStatusChanged(Object FeatuureHandle, Int32 State, Dictionary<string, Object> Info);
    }

    public sealed class PMPBCGUIDelegateManaged : IDisposable
    {
        public IPMPBCGUIDelegate m_GUIDelegate;
        /// <summary>
        /// No null check is made, so a null delegate throws on the first forwarded call.
        /// </summary>
        public PMPBCGUIDelegateManaged(IPMPBCGUIDelegate Delegate)
        {
            m_GUIDelegate = Delegate;
        }

        public bool CanFeatureStart(String FeatureName)
        {
            // The GUI delegate's answer is returned to the caller unchanged.
            return m_GUIDelegate.CanFeatureStart(FeatureName);
        }
        public void BeforeFeatureStart(String FeatureName, Object FeatureHandle)
        {
            m_GUIDelegate.BeforeFeatureStart(FeatureName, FeatureHandle);
        }

        public void OnFeatureStatusChanged(String FeatureName, Object FeatuureHandle, Int32 State, Dictionary<string, Object> Info)
        {
            // State and Info are passed through untouched, and the handle parameter keeps its own
            // spelling on both sides.
            m_GUIDelegate.OnFeatureStatusChanged(FeatureName, FeatuureHandle, State, Info);
        }
        public void OnPBCStatusChanged(Object FeatuureHandle, Int32 State, Dictionary<string, Object> Info)
        {
            m_GUIDelegate.OnPBCStatusChanged(FeatuureHandle, State, Info);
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

    #region PBCReturnCallManaged
    public delegate void PBCReturnHandler(Dictionary<string, Object> InData, Dictionary<string, Object> OutData);

    public sealed class PBCReturnCallManaged : IDisposable
    {
        protected PBCReturnHandler OnListenerEvent;
        protected Object m_UserData;
        public PBCReturnCallManaged(PBCReturnHandler _d, Object userData)
        {
            ListenerEvent += _d;
            m_UserData = userData;
        }
		/// <summary>
		/// With null user data, raise_ListenerEvent leaves InData untouched.
		/// </summary>
		public PBCReturnCallManaged(PBCReturnHandler _d)
        {
            ListenerEvent += _d;
			m_UserData = null;
        }

        public event PBCReturnHandler ListenerEvent
        {
            add { OnListenerEvent = (PBCReturnHandler)Delegate.Combine(OnListenerEvent, value); }
            remove { OnListenerEvent = (PBCReturnHandler)Delegate.Remove(OnListenerEvent, value); }
        }

        public void raise_ListenerEvent(Dictionary<string, Object> InData, Dictionary<string, Object> OutData)
        {
            // When no handler is attached, the call is a no-op and InData is not written.
            if (OnListenerEvent != null)
            {
                Object uData = m_UserData;
                // When user data is present, it is written under the UserData key and replaces any
                // value the caller put there. For example, user data "a" makes InData["UserData"]
                // equal "a" in every handler.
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

    #region PMPBCManaged
    public sealed partial class PMPBCManaged : IDisposable
    {
        unsafe PMPBCWin_Export* m_pPBCWin_Export;
        unsafe PMPBCGUIDelegateWrapper* m_delegateWrapper;

        [Category("IxroVo")]
        [Description("Playback controller wrapper for managed cpp")]
        public unsafe PMPBCManaged(PMPBCWin_Export* pExport)
        {
            this.m_pPBCWin_Export = pExport;
            // Starts without a delegate wrapper, because the constructor only records the export.
            m_delegateWrapper = null;
        }

        public bool IssueCommand2Peer(String CommandName, Dictionary<string, Object> InData, PBCReturnHandler ReturnHandler, UInt32 ExchangeID)
        {
            // Calls the five-parameter overload with the same arguments and null as the last one.
            return IssueCommand2Peer(CommandName, InData, ReturnHandler, ExchangeID, null);
        }

        /// <summary>
        /// Returns the stored export pointer exactly as it was passed to the constructor.
        /// </summary>
        public unsafe PMPBCWin_Export* GetPBC()
        {
            return m_pPBCWin_Export;
        }

        [HandleProcessCorruptedStateExceptions]
        protected unsafe void Dispose(bool disposing)
        {
            // Dealloc runs whether disposing is true or false.
            Dealloc();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    #endregion
}
