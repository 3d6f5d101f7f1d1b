namespace IxroVo
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    #region Namespace Alias
    using PropertyMap = System.Collections.Generic.Dictionary<string,object>;
    using OperationMap = System.Collections.Generic.Dictionary<string, object>;
    #endregion

    #region ExecRequest Callback Function Define(Delegate, input only.)
    /// <summary>
    /// ExecRequest Callback Function Define(Delegate, input only.)
    /// </summary>
    /// <param name="Operation">Operation object from executor</param>
    /// <param name="bWait">Whether this operation will be waiting or not</param>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void ExecRequestHandler([In] OperationManaged Operation, [In, MarshalAs(UnmanagedType.U1)] bool bWait);
    #endregion

    /// <summary>
    /// ExecRequestManaged wrapper for managed cpp
    /// </summary>
public sealed class ExecRequestManaged : IDisposable
{
    #region Constructor Part
    /// <summary>
    /// constructor
    /// </summary>
    public ExecRequestManaged(ExecRequestHandler _d)
    {
        // The handler is attached at construction. A null _d leaves no handlers.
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
        protected ExecRequestHandler OnListenerEvent;

        public event ExecRequestHandler ListenerEvent
        {
            add
            {
                OnListenerEvent = (ExecRequestHandler)Delegate.Combine(OnListenerEvent, value);
            }
            remove
            {
                OnListenerEvent = (ExecRequestHandler)Delegate.Remove(OnListenerEvent, value);
            }
        }

        /// <summary>
        /// bWait is forwarded unchanged to every handler. The U1 marshaling keeps it a one-byte
        /// boolean at the native boundary, matching the delegate signature.
        /// </summary>
        public void raise_ListenerEvent(OperationManaged Operation, [MarshalAs(UnmanagedType.U1)] bool bWait)
        {
            // The list is copied locally so that a concurrent remove cannot null it between the
            // check and the call.
            ExecRequestHandler handler = OnListenerEvent;
            if (handler != null)
            {
                handler(Operation, bWait);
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

    #region Variables
    #endregion
}

    /// <summary>
    /// Implemented by the GUI to run the operations the engine hands over.
    /// </summary>
    public interface IPMOperationExecutor
    {
        bool ExecOperation(OperationManaged Operation, bool bWait);
        bool ExecSelfOperation(string OperationName, OperationMap InData, OperationMap OutData);
        bool SetOperation(OperationManaged Operation, uint BindingID);
        bool RemoveOperation(uint BindingID);
    }

    /// <summary>
    /// PMOperationExecutorManaged wrapper for managed cpp
    /// </summary>
public sealed class PMOperationExecutorManaged : IDisposable
{
    #region Constructor Part
    /// <summary>
    /// constructor
    /// </summary>
    public PMOperationExecutorManaged(IPMOperationExecutor Executor)
    {
        // The executor is stored without a null check. Every method below dereferences it, so a
        // null executor fails on the first call.
        m_Executor = Executor;
    }

    /// <summary>
    /// Destructor body
    /// </summary>
    private void OnDestruct()
    {
    }
    #endregion

    #region Wrapper Each Vars and functions

    /// <summary>
    /// Exec Operation
    /// </summary>
    /// <param name="Operation">Operation Manged object</param>
    /// <param name="bWait">whether this operation is Wait or NoWait</param>
    /// <result>Return Exec Operation is allow or not allow(TRUE/FALSE)</result>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool ExecOperation(OperationManaged Operation, [MarshalAs(UnmanagedType.U1)] bool bWait)
    {
        // The result is whatever the executor returns. This wrapper adds no logic of its own.
        return m_Executor.ExecOperation(Operation, bWait);
    }

    /// <summary>
    /// Exec Self Operation
    /// </summary>
    /// <param name="OperationName">operation name(included in property out function)</param>
    /// <param name="InData">operation input data</param>
    /// <param name="OutData">operation output data</param>
    /// <result>Executing of Operation is succeeded or failed(TURE/FALSE)</result>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool ExecSelfOperation(string OperationName, OperationMap InData, OperationMap OutData)
    {
        // OutData is passed by reference, so the executor fills the caller's map directly.
        return m_Executor.ExecSelfOperation(OperationName, InData, OutData);
    }

    /// <summary>
    /// Set Current Operation
    /// </summary>
    /// <param name="BindingID">check that you are my task for this operation or not(passed from Operation.m_BindingID)</param>
    /// <result>Current Operation is matched specified binding id or not(True/False)</result>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool SetOperation(OperationManaged Operation, uint BindingID)
    {
        // BindingID is passed through for the executor to match against its current operation.
        // False means the operation was not accepted for this binding.
        return this.m_Executor.SetOperation(Operation, BindingID);
    }

    /// <summary>
    /// Remove Current Operation - when inform task complete(operation done)
    /// </summary>
    /// <param name="BindingID">check that you are my task for this operation or not(passed from Operation.m_BindingID)</param>
    /// <result>Current Operation is matched specified binding id or not(True/False)</result>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool RemoveOperation(uint BindingID)
    {
        // The result reports whether BindingID matched the current operation. The wrapper itself
        // keeps no state.
        return m_Executor.RemoveOperation(BindingID);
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
        // Dispose(bool) is empty, so m_Executor stays referenced after disposal.
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion

    #region Variables
    /// <summary>
    /// executor callback
    /// </summary>
    public IPMOperationExecutor m_Executor;
    #endregion
}
}
