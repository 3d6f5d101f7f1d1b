/*
 * Holds the pointer returned by NativeMethods.GetOperationManagerWin_Export for the life of the
 * wrapper. Disposing and the destructor body only set that field to null and release nothing
 * through it, so the native manager's lifetime is not tied to this object.
 */
namespace IxroVo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    #region Namespace Alias
    using PropertyMap = System.Collections.Generic.Dictionary<string,object>;
    #endregion

    /// <summary>
    /// OperationManager wrapper for managed cpp
    /// </summary>
    public sealed class OperationManagerManaged : IDisposable
    {
        #region Constructor Part
        /// <summary>
        /// constructor
        /// </summary>
        [Category("IxroVo")]
        [Description("OperationManager wrapper for managed cpp")]
        public unsafe OperationManagerManaged()
        {
            // Fetched once at construction with no null check, so a null result is simply stored.
            this.m_pOperationManager_Export = NativeMethods.GetOperationManagerWin_Export();
        }

        /// <summary>
        /// Destructor body
        /// </summary>
        private unsafe void OnDestruct()
        {
            this.m_pOperationManager_Export = null;
        }
        #endregion

        #region IDisposable Member Part
        /// <summary>
        /// Destructor for C#
        /// </summary>
        protected unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Cleared only when disposing is true, so a call with false leaves the pointer in
                // place.
                this.m_pOperationManager_Export = null;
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
        /// Becomes null after Dispose() or the destructor body.
        /// </summary>
        private unsafe OperationManagerWin_Export* m_pOperationManager_Export;
        #endregion
    }
}
