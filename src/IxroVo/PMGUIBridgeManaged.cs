/*
 * Holds a native GUI-bridge export pointer that is set at construction and can be replaced later
 * through Init. Unlike the sealed wrappers, this class can be subclassed: the pointer is
 * protected, and Init and Dispose(bool) are virtual, so derived classes can extend both.
 */
using System;
using System.ComponentModel;

namespace IxroVo
{
    #region PMGUIBridgeManaged
    public class PMGUIBridgeManaged : IDisposable
    {
        protected unsafe PMGUIBridgeWin_Export* m_pGUIBridge_Export;

        [Category("IxroVo")]
        [Description("PMGUIBridge wrapper for managed cpp")]
        public unsafe PMGUIBridgeManaged(PMGUIBridgeWin_Export* pExport)
        {
            this.m_pGUIBridge_Export = pExport;
        }

        public virtual unsafe bool Init(PMGUIBridgeWin_Export* pExport)
        {
            m_pGUIBridge_Export = pExport;
            // Init always reports success, whatever pointer it was given, including null.
            return true;
        }

        protected unsafe virtual void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }
            m_pGUIBridge_Export = null;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    #endregion
}
