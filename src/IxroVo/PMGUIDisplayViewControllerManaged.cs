/*
 * IPMGUIDisplayViewController defines switching display modes, changing a view's appearance, and
 * acquiring and releasing view handles. PMGUIDisplayViewControllerManaged wraps one
 * implementation, passes each call straight through and returns its result unchanged.
 * PMDisplayViewManagerManaged is separate: it fetches the native display-view manager export from
 * NativeMethods on construction and clears the pointer on Dispose(true).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;


namespace IxroVo
{
    #region PMGUIDisplayViewControllerManaged
    public interface IPMGUIDisplayViewController
    {
        bool ChangeDisplayMode(Int32 NewModeID);
        bool ChangeAppearance(Int32 ViewID, Dictionary<string, Object> Info);
        /// <summary>
        /// ViewHandle is passed by ref, so an implementation can replace the caller's object.
        /// </summary>
        bool AcquireDisplayView(Int32 ViewID, ref Object ViewHandle);
        void ReleaseDisplayView(Int32 ViewID);
        Int32 GetDisplayMode();
    }

    public sealed class PMGUIDisplayViewControllerManaged : IDisposable
    {
        public IPMGUIDisplayViewController m_ViewController;

        /// <summary>
        /// The controller is not checked, so a null controller makes every forwarding method throw
        /// a NullReferenceException.
        /// </summary>
        public PMGUIDisplayViewControllerManaged(IPMGUIDisplayViewController Controller)
        {
            m_ViewController = Controller;
        }

        public bool ChangeDisplayMode(Int32 NewModeID)
        {
            return m_ViewController.ChangeDisplayMode(NewModeID);
        }
        public bool ChangeAppearance(Int32 ViewID, Dictionary<string, Object> Info)
        {
            return m_ViewController.ChangeAppearance(ViewID, Info);
        }

        public bool AcquireDisplayView(Int32 ViewID, ref Object ViewHandle)
        {
            // Passing ViewHandle by ref again carries any value the controller assigns back to the
            // original caller.
            return m_ViewController.AcquireDisplayView(ViewID, ref ViewHandle);
        }

        public void ReleaseDisplayView(Int32 ViewID)
        {
            m_ViewController.ReleaseDisplayView(ViewID);
        }

        public Int32 GetDisplayMode()
        {
            return m_ViewController.GetDisplayMode();
        }

        protected void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    #endregion
    #region PMDisplayViewManagerManaged
    /// <summary>
    /// DisplayViewManager wrapper for managed cpp
    /// </summary>
    public sealed class PMDisplayViewManagerManaged : IDisposable
    {
        unsafe PMDisplayViewManager_Export *m_pDisplayViewManager_Export;

        [Category("IxroVo")]
        [Description("PMDisplayView Manager wrapper for managed cpp")]
        public unsafe PMDisplayViewManagerManaged()
        {
            m_pDisplayViewManager_Export = NativeMethods.GetDisplayViewManagerWin_Export();
        }

        protected unsafe void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }
            // Clearing the field is all that disposal does here; no release call goes to
            // NativeMethods.
            m_pDisplayViewManager_Export = null;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    #endregion
}
