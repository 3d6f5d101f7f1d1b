/*
 * Carries property-change callbacks and a handle to the native property manager.
 * PropertyEventManaged keeps a multicast PropertyEventHandler that its constructor seeds, and
 * raise_ListenerEvent calls it with the value before and after a change. PropertyManagerManaged
 * fetches its native pointer once in the constructor and sets it to null on Dispose(true) or in
 * its destructor body, without releasing anything through it.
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

    #region Property Callback Function Define(Delegate, input/output.)
    /// <summary>
    /// Property Callback Function Define(Delegate, input/output.)
    /// </summary>
    /// <param name="oldValue">value before the change</param>
    /// <param name="newValue">value after the change</param>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void PropertyEventHandler(Object oldValue, Object newValue);
    #endregion

    /// <summary>
    /// Property event listener wrapper for managed cpp
    /// </summary>
    public sealed class PropertyEventManaged : IDisposable
    {
        #region Constructor Part
        /// <summary>
        /// constructor
        /// </summary>
        public PropertyEventManaged(PropertyEventHandler _d)
        {
            // A null _d leaves the list null, and raise_ListenerEvent then does nothing.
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
        /// Null whenever no handler is attached, which is the case raise_ListenerEvent checks for.
        /// </summary>
        protected PropertyEventHandler OnListenerEvent;

        public event PropertyEventHandler ListenerEvent
        {
            add
            {
                // Appends to the invocation list, so the same handler added twice fires twice.
                OnListenerEvent = (PropertyEventHandler)Delegate.Combine(OnListenerEvent, value);
            }
            remove
            {
                // Removes only the last occurrence of value and leaves the list unchanged if value
                // was never added.
                OnListenerEvent = (PropertyEventHandler)Delegate.Remove(OnListenerEvent, value);
            }
        }

        public void raise_ListenerEvent(Object oldValue, Object newValue)
        {
            // A local copy keeps the null check and the call on the same delegate, even if the
            // field changes in between.
            PropertyEventHandler handler = OnListenerEvent;
            if (handler != null)
            {
                // Both values are passed through untouched, and every handler receives the same
                // two objects in add order.
                handler(oldValue, newValue);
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
            this.Dispose(true);
            // Dispose(true) does nothing here, so this call only marks the object as not needing
            // finalization.
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Variables
        #endregion
    }

    /// <summary>
    /// PropertyManagerManaged wrapper for managed cpp
    /// </summary>
    public sealed class PropertyManagerManaged : IDisposable
    {
        #region Constructor Part
        /// <summary>
        /// constructor
        /// </summary>
        [Category("IxroVo")]
        [Description("NotificationManager wrapper for managed cpp")]
        public unsafe PropertyManagerManaged()
        {
            // Obtained once, with no null check, and kept until disposal.
            this.m_pPropertyManager_Export = NativeMethods.GetPropertyManagerWin_Export();
        }

        /// <summary>
        /// Destructor body
        /// </summary>
        private unsafe void OnDestruct()
        {
            this.m_pPropertyManager_Export = null;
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
                // Only the disposing path clears the pointer, and a call with false keeps it.
                this.m_pPropertyManager_Export = null;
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
        /// Not read by any member in this class, and null after disposal.
        /// </summary>
        private unsafe PropertyManagerWin_Export* m_pPropertyManager_Export;
        #endregion
    }
}
