/*
 * Fetches the native helper-service-broker export from NativeMethods at construction and keeps the
 * pointer in a private field. Dispose(true) only sets that field to null, and nothing is handed
 * back to NativeMethods.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace IxroVo
{
    #region HelperServiceBrokerManaged
    public sealed class HelperServiceBrokerManaged : IDisposable
    {
        unsafe HelperServiceBrokerWin_Export* m_pHelperServiceBrokerWin_Export;

        [Category("IxroVo")]
        [Description("HelperServiceBroker wrapper for managed cpp")]
        public unsafe HelperServiceBrokerManaged()
        {
            m_pHelperServiceBrokerWin_Export = NativeMethods.GetHelperServiceBroker_Export();
        }

        protected unsafe void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }
            m_pHelperServiceBrokerWin_Export = null;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    #endregion
}
