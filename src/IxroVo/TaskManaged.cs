/*
 * Carries task-state callbacks and a handle to the native task observer. TaskStateManaged keeps a
 * multicast TaskStateHandler that its constructor seeds and that raise_ListenerEvent calls with a
 * property dictionary. PMTaskObserverManaged fetches its pointer in the constructor and hands it
 * out through GetObserver. It sets that pointer to null on Dispose(true) or in its destructor
 * body, so callers must take the pointer before disposal.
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

    #region Task Callback Function Define(Delegate, input only.)
    /// <summary>
    /// Task Callback Function Define(Delegate, input only.)
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void TaskStateHandler([In] PropertyMap p);
    #endregion

    /// <summary>
    /// Task state listener wrapper for managed cpp
    /// </summary>
public sealed class TaskStateManaged : IDisposable
{
    #region Constructor Part

    /// <summary>
    /// constructor
    /// </summary>
    public TaskStateManaged(TaskStateHandler _d)
    {
        // If _d is null the list stays null, and raising the event does nothing.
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
        protected TaskStateHandler OnListenerEvent;

        public event TaskStateHandler ListenerEvent
        {
            add
            {
                // Combine appends, so the list keeps the order in which handlers were added and
                // duplicates are called once per entry.
                OnListenerEvent = (TaskStateHandler)Delegate.Combine(OnListenerEvent, value);
            }
            remove
            {
                OnListenerEvent = (TaskStateHandler)Delegate.Remove(OnListenerEvent, value);
            }
        }

        public void raise_ListenerEvent(Dictionary<string, object> p)
        {
            // The field is read once, so a handler removed at the same moment cannot make this
            // call hit null.
            TaskStateHandler handler = OnListenerEvent;
            if (handler != null)
            {
                // Every handler receives the same dictionary instance, so a change one handler
                // makes to it is seen by the handlers after it.
                handler( p);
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
    /// PMTaskObserver wrapper for managed cpp
    /// </summary>
public sealed class PMTaskObserverManaged : IDisposable
{
    #region Constructor Part
    /// <summary>
    /// constructor
    /// </summary>
    [Description("PMTaskObserver wrapper for managed cpp")]
    [Category("IxroVo")]
    public unsafe PMTaskObserverManaged()
    {
        // Fetched once at construction, with no null check on the result.
        this.m_pTaskObserver_Export = NativeMethods.GetTaskObserverWin_Export();
    }

    /// <summary>
    /// Destructor body
    /// </summary>
    private unsafe void OnDestruct()
    {
        this.m_pTaskObserver_Export = null;
    }
    #endregion

    #region Wrapper Each Vars and functions

    /// <summary>
    /// Return Export class(Inter-class define)
    /// </summary>
    public unsafe PMTaskObserverWin_Export* GetObserver()
    {
        // Returns null once Dispose() or the destructor body has run.
        return this.m_pTaskObserver_Export;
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
            // Cleared only when disposing is true, and nothing is released through the pointer.
            this.m_pTaskObserver_Export = null;
        }
    }

    /// <summary>
    /// Destructor for C#
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        // Marks the object as not needing finalization after the pointer has been cleared.
        GC.SuppressFinalize(this);
    }
    #endregion

    #region Variables
    private unsafe PMTaskObserverWin_Export* m_pTaskObserver_Export;
    #endregion
}
}
