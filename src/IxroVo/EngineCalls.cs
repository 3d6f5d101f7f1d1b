/*
 * Gives the IxroVo wrappers members that call the native engine through NativeMethods, each
 * wrapper holding its own native pointer. Every Dealloc or Cleanup releases its handle and then
 * nulls the pointer, so a second call does nothing. The player creates its playback controller,
 * logs in and out, and sets the mirror area. The job runner and the playback controller each keep
 * a delegate wrapper and release it with themselves. The extended display controller is created on
 * first request and then reused.
 */
using System;
using System.Collections.Generic;

namespace IxroVo
{
    #region PMPlayerError
    /// <summary>
    /// Only NoError is named; Login casts the native result straight to this enum, so any other
    /// code stays an unnamed value.
    /// </summary>
    public enum PMPlayerError
    {
        NoError = 0,
    }
    #endregion

    #region OperationManaged
    public sealed partial class OperationManaged
    {
        /// <summary>
        /// Releases the operation export once; later calls find the pointer null.
        /// </summary>
        private unsafe void Dealloc()
        {
            // The null check plus the reset to null lets repeated calls pass safely without
            // releasing twice.
            if (m_pOperationExport != null)
            {
                NativeMethods.ReleaseOperation_Export(m_pOperationExport);
                m_pOperationExport = null;
            }
        }
    }
    #endregion

    #region PMPlayerManaged
    public sealed partial class PMPlayerManaged
    {
        private unsafe void Dealloc()
        {
            if (m_pPMPlayer != null)
            {
                NativeMethods.ReleasePMPlayerWin_Export(m_pPMPlayer);
                m_pPMPlayer = null;
            }
        }

        /// <summary>
        /// Creates the playback controller of this player; the caller owns it.
        /// </summary>
        public unsafe PMPBCManaged CreatePlaybackController()
        {
            // The new controller wraps a native controller made from this player's pointer;
            // releasing it is the caller's job, through Dealloc.
            return new PMPBCManaged(NativeMethods.CreatePBCWin_Export(m_pPMPlayer));
        }

        public unsafe PMPlayerError Login(BelongingsRecordManaged Record)
        {
            // The record's name, owner ID and password go to the native login; NSSServer keeps the
            // record only when this returns NoError.
            return (PMPlayerError)NativeMethods.PlayerLogin(m_pPMPlayer, Record.m_Name, Record.m_OwnerID, Record.m_Password);
        }

        public unsafe void Logout()
        {
            NativeMethods.PlayerLogout(m_pPMPlayer);
        }

        /// <summary>
        /// Sets the screen area to mirror, in screen pixels.
        /// </summary>
        public unsafe void SetMirrorArea(Int32 X, Int32 Y, Int32 Width, Int32 Height)
        {
            // The values are passed through unchanged; NSSScreenMirror.ChangeMirrorArea calls this
            // with its area.
            NativeMethods.SetMirrorArea(m_pPMPlayer, X, Y, Width, Height);
        }
    }
    #endregion

    #region PMJobRunnerManaged
    public sealed partial class PMJobRunnerManaged
    {
        /// <summary>
        /// Attaches the delegate that receives this runner's jobs, replacing any earlier one.
        /// </summary>
        public unsafe bool SetJobDelegate(PMJobDelegateManaged Delegate)
        {
            // Any earlier wrapper is released first, so the runner holds at most one; the method
            // returns true whatever the native calls do.
            if (m_jobDelegateWrapper != null)
                NativeMethods.ReleaseJobDelegateWrapper(m_jobDelegateWrapper);
            m_jobDelegateWrapper = NativeMethods.CreateJobDelegateWrapper(Delegate);
            NativeMethods.SetJobDelegate(m_pExport, m_jobDelegateWrapper);
            return true;
        }

        private unsafe void Dealloc()
        {
            // The runner is released before the delegate wrapper it was given, so the runner is
            // gone before its delegate is.
            if (m_pExport != null)
            {
                NativeMethods.ReleaseJobRunner_Export(m_pExport);
                m_pExport = null;
            }
            if (m_jobDelegateWrapper != null)
            {
                NativeMethods.ReleaseJobDelegateWrapper(m_jobDelegateWrapper);
                m_jobDelegateWrapper = null;
            }
        }
    }
    #endregion

    #region PMPBCManaged
    public sealed partial class PMPBCManaged
    {
        /// <summary>
        /// Issues a command to the peer; ReturnHandler gets the answer, with UserData in its InData
        /// when given.
        /// </summary>
        public unsafe bool IssueCommand2Peer(String CommandName, Dictionary<string, Object> InData, PBCReturnHandler ReturnHandler, UInt32 ExchangeID, Object UserData)
        {
            // The return call bundles the handler with UserData; NSSServer passes the target
            // FeatureState this way and reads it back as InData["UserData"].
            PBCReturnCallManaged returnCall = new PBCReturnCallManaged(ReturnHandler, UserData);
            return NativeMethods.IssueCommand2Peer(m_pPBCWin_Export, CommandName, InData, returnCall, ExchangeID);
        }

        private unsafe void Dealloc()
        {
            // The delegate wrapper is released before the controller export it served.
            if (m_delegateWrapper != null)
            {
                NativeMethods.ReleasePBCGUIDelegateWrapper(m_delegateWrapper);
                m_delegateWrapper = null;
            }
            if (m_pPBCWin_Export != null)
            {
                NativeMethods.ReleasePBCWin_Export(m_pPBCWin_Export);
                m_pPBCWin_Export = null;
            }
        }
    }
    #endregion

    #region DataServiceManaged
    public sealed partial class DataServiceManaged
    {
        private unsafe void Cleanup()
        {
            if (m_DataListnerMap != null)
            {
                // The map's head is released first, then its storage, and the field is nulled so
                // Cleanup can run again safely.
                NativeMethods.ReleaseMapHead((NativeMapSeed*)m_DataListnerMap);
                NativeMethods.Delete(m_DataListnerMap, 8u);
                m_DataListnerMap = null;
            }
        }
    }
    #endregion

    #region ExtendedDisplayControllerManaged
    public sealed partial class ExtendedDisplayControllerManaged
    {
        /// <summary>
        /// One instance for the program, created by the first call to
        /// defaultExtendedDisplayController.
        /// </summary>
        private static ExtendedDisplayControllerManaged g_DefaultController;

        /// <summary>
        /// The one controller the program shares.
        /// </summary>
        public static ExtendedDisplayControllerManaged defaultExtendedDisplayController()
        {
            if (g_DefaultController == null)
                g_DefaultController = new ExtendedDisplayControllerManaged();
            return g_DefaultController;
        }

        public unsafe bool AttachExtendedDisplay()
        {
            // Any nonzero native result counts as attached.
            return NativeMethods.AttachExtendedDisplay(m_pExtendedDisplayControllerWin_Export) != 0;
        }

        public unsafe String AttachedDeviceName
        {
            get { return NativeMethods.GetAttachedDeviceName(m_pExtendedDisplayControllerWin_Export); }
        }

        public unsafe Int32 AttachedTargetID
        {
            get { return NativeMethods.GetAttachedTargetID(m_pExtendedDisplayControllerWin_Export); }
        }
    }
    #endregion
}
