/*
 * Keeps a raw pointer to a native command-manager export so that managed code can hand it back out
 * through GetExport. The instance never allocates or frees that pointer. Dispose(true) only clears
 * it, and after that GetExport returns null.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace IxroVo
{
    #region CommandManagerManaged
    public sealed class CommandManagerManaged : IDisposable
    {
        unsafe CommandManagerWin_Export* m_pCommandManager_Export;

        [Category("IxroVo")]
        [Description("CommandManager wrapper for managed cpp")]
        public unsafe CommandManagerManaged(CommandManagerWin_Export* pExport)
        {
            this.m_pCommandManager_Export = pExport;
        }


        public unsafe CommandManagerWin_Export* GetExport()
        {
            return m_pCommandManager_Export;
        }


        protected unsafe void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }
            // Only the disposing path clears the pointer. A false argument leaves it set.
            m_pCommandManager_Export = null;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    #endregion
}
