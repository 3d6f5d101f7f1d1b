/*
 * Wraps a native operation object and the callbacks around it for managed code.
 * ExecuteEventManaged and ReturnEventManaged each keep a multicast delegate, seeded by their
 * constructor, and raise_ListenerEvent calls it with the operation name and its data maps.
 * OperationManaged keeps the PMOperationWin_Export pointer handed to its constructor. Its
 * finalizer body, destructor body and both Dispose overloads all end in Dealloc, so Dealloc is the
 * single place where the object's teardown happens.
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
    using OperationMap = System.Collections.Generic.Dictionary<string, object>;
    #endregion

    #region Operation Callback Function Define(Delegate, input/output.)
    /// <summary>
    /// Both maps are reference types, so entries a handler writes into OutData are seen by the code
    /// that passed that dictionary in.
    /// </summary>
    public delegate void OnExecuteHandler(string OperationName, OperationMap InData, OperationMap OutData);
    /// <summary>
    /// Unlike OnExecuteHandler there is no output map, so a handler can only read InData.
    /// </summary>
    public delegate void OnReturnHandler(string OperationName, OperationMap InData);
    #endregion

    /// <summary>
    /// Execute event listener wrapper for managed cpp
    /// </summary>
    public sealed class ExecuteEventManaged : IDisposable
    {
        #region Constructor Part
        /// <summary>
        /// constructor
        /// </summary>
        public ExecuteEventManaged(OnExecuteHandler _d)
        {
            // If _d is null, Delegate.Combine(null, null) gives null, and raising the event then
            // does nothing.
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
        /// Holds the whole invocation list and is null whenever no handler is attached.
        /// </summary>
        protected OnExecuteHandler OnListenerEvent;

        public event OnExecuteHandler ListenerEvent
        {
            add
            {
                // Combine appends to the list, so a handler added twice is called twice per raise.
                OnListenerEvent = (OnExecuteHandler)Delegate.Combine(OnListenerEvent, value);
            }
            remove
            {
                // Remove drops only the last occurrence of value and leaves the list unchanged if
                // value is absent. Removing the only handler sets the field back to null.
                OnListenerEvent = (OnExecuteHandler)Delegate.Remove(OnListenerEvent, value);
            }
        }

        public void raise_ListenerEvent(string OperatinoName, OperationMap InData, OperationMap OutData)
        {
            // Reading the field once into a local means a remove that nulls the field between the
            // check and the call cannot cause a null invocation.
            OnExecuteHandler handler = OnListenerEvent;
            if (handler != null)
            {
                // Handlers run synchronously in the order they were added. If one throws, the
                // later ones are skipped and the exception reaches the caller.
                handler(OperatinoName, InData, OutData);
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
            // Tells the runtime it need not finalize this object once Dispose has run.
            GC.SuppressFinalize(this);
        }
        #endregion
    }

    /// <summary>
    /// Return event listener wrapper for managed cpp
    /// </summary>
    public sealed class ReturnEventManaged : IDisposable
    {
        #region Constructor Part
        /// <summary>
        /// constructor
        /// </summary>
        public ReturnEventManaged(OnReturnHandler _d)
        {
            // As with the execute wrapper, a null _d leaves the list null and raising becomes a
            // no-op.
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
        protected OnReturnHandler OnListenerEvent;

        public event OnReturnHandler ListenerEvent
        {
            add
            {
                OnListenerEvent = (OnReturnHandler)Delegate.Combine(OnListenerEvent, value);
            }
            remove
            {
                OnListenerEvent = (OnReturnHandler)Delegate.Remove(OnListenerEvent, value);
            }
        }

        public void raise_ListenerEvent(string OperatinoName, OperationMap InData)
        {
            OnReturnHandler handler = OnListenerEvent;
            if (handler != null)
            {
                // Runs every attached handler in add order on the caller's thread.
                handler(OperatinoName, InData);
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
            GC.SuppressFinalize(this);
        }
        #endregion
    }

    /// <summary>
    /// OperationManaged wrapper for managed cpp
    /// </summary>
    public sealed partial class OperationManaged : IDisposable
    {
        #region Constructor part
        /// <summary>
        /// constructor
        /// </summary>
        [Description("OperationManaged wrapper for managed cpp")]
        [Category("IxroVo")]
        public unsafe OperationManaged(PMOperationWin_Export* pOperationExport)
        {
            // The pointer is stored as given, with no null check, and it is only read back through
            // Dealloc.
            m_pOperationExport = pOperationExport;
        }

        /// <summary>
        /// Finalizer body
        /// </summary>
        private void OnFinalize()
        {
            // Finalizer path, which also goes through Dealloc.
            this.Dealloc();
        }
        #endregion
        #region IDisposable Member Part
        /// <summary>
        /// Destructor body
        /// </summary>
        private void OnDestruct()
        {
            // Destructor path, the same Dealloc call as the finalizer path.
            this.Dealloc();
        }

        /// <summary>
        /// Destructor for C#
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Dealloc runs whether disposing is true or false.
            this.Dealloc();
        }

        /// <summary>
        /// Destructor for C#
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Called after Dealloc, so a later finalization does not run Dealloc again by that
            // route.
            GC.SuppressFinalize(this);
        }
        #endregion

        private unsafe PMOperationWin_Export* m_pOperationExport;
    }
}
