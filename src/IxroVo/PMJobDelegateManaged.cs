/*
 * Routes new-job notifications to a GUI-side IPMJobDelegate through PMJobDelegateManaged, which
 * returns the delegate's answer unchanged. PMJobRunnerManaged wraps a native job-runner export.
 * CreateJobRunnerManaged asks NativeMethods for that export and builds the wrapper only when one
 * is returned. Disposing the runner calls Dealloc.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace IxroVo
{
    #region PMJobDelegateManaged
    public interface IPMJobDelegate
    {
        bool OnNewJob(string JobName, PMJobManaged Job);
    }

    public sealed class PMJobDelegateManaged : IDisposable
    {
        public IPMJobDelegate m_GUIDelegate;
        public PMJobDelegateManaged(IPMJobDelegate Delegate)
        {
            m_GUIDelegate = Delegate;
        }

        public bool OnNewJob(string JobName, PMJobManaged Job)
        {
            // A null delegate given to the constructor fails here with a NullReferenceException.
            return m_GUIDelegate.OnNewJob(JobName, Job);
        }

        protected void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    #endregion
    #region PMJobRunnerManaged
    public sealed partial class PMJobRunnerManaged : IDisposable
    {
        unsafe PMJobRunner_Export *m_pExport;
        unsafe PMJobDelegateWrapper *m_jobDelegateWrapper;

        [Category("IxroVo")]
        [Description("PMJobRunner wrapper for managed cpp" )]
        public unsafe PMJobRunnerManaged(PMJobRunner_Export *pExport)
        {
            this.m_pExport = pExport;
            // The delegate wrapper starts out null, because the constructor only records the
            // export.
            m_jobDelegateWrapper = null;
        }
        /// <summary>
        /// The bool result is marshalled as a single byte when this method is called across the
        /// native boundary.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool CreateJobRunnerManaged(ref PMJobRunnerManaged outJobRunner)
        {
            PMJobRunner_Export *export = NativeMethods.CreateJobRunner_Export();
            // On failure outJobRunner keeps whatever the caller passed in, so callers must test
            // the return value rather than the reference.
            if (export == null)
                return false;
            outJobRunner = new PMJobRunnerManaged(export);
            return true;
        }
        [HandleProcessCorruptedStateExceptions]
        protected unsafe void Dispose(bool disposing)
        {
            // Dealloc runs on both paths, so native resources are released whether or not disposal
            // is explicit.
            Dealloc();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    #endregion
}
