// Stand-in for the native PM engine DLLs (not available here). Get-style exports return one
// lasting block each; Create-style exports and New allocate, and their releases free. The
// receiver's side lives in Receiver.cs.
namespace IxroVo
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    public static unsafe partial class NativeMethods
    {
        static readonly object s_Lock = new object();
        static readonly HashSet<IntPtr> s_Blocks = new HashSet<IntPtr>();
        static readonly Dictionary<Type, IntPtr> s_Lasting = new Dictionary<Type, IntPtr>();
        static int s_NextMapHead;

        /// <summary>
        /// Blocks allocated and not yet released.
        /// </summary>
        public static int LiveBlocks
        {
            get { lock (s_Lock) return s_Blocks.Count; }
        }

        static void* Alloc(uint size)
        {
            IntPtr p = Marshal.AllocHGlobal((int)Math.Max(size, 1u));
            for (int i = 0; i < size; i++)
                ((byte*)p)[i] = 0;
            lock (s_Lock) s_Blocks.Add(p);
            return (void*)p;
        }

        static void Free(void* p)
        {
            lock (s_Lock)
            {
                if (!s_Blocks.Remove((IntPtr)p))
                    throw new InvalidOperationException("Block released twice or never allocated.");
            }
            Marshal.FreeHGlobal((IntPtr)p);
        }

        static T* Lasting<T>() where T : unmanaged
        {
            lock (s_Lock)
            {
                IntPtr p;
                if (!s_Lasting.TryGetValue(typeof(T), out p))
                {
                    p = Marshal.AllocHGlobal(sizeof(T));
                    *(T*)p = default(T);
                    s_Lasting[typeof(T)] = p;
                }
                return (T*)p;
            }
        }

        public static void* New(uint size) { return Alloc(size); }
        public static void Delete(void* p, uint size) { if (p != null) Free(p); }

        public static int CreateMapHead(NativeMapSeed* seed)
        {
            lock (s_Lock) return ++s_NextMapHead;
        }

        public static void ReleaseMapHead(NativeMapSeed* seed)
        {
            *(int*)seed = 0;
        }

        public static HelperServiceBrokerWin_Export* GetHelperServiceBroker_Export() { return Lasting<HelperServiceBrokerWin_Export>(); }
        public static PMDisplayViewManager_Export* GetDisplayViewManagerWin_Export() { return Lasting<PMDisplayViewManager_Export>(); }
        public static PMConferenceHost_Export* GetConferenceHostWin_Export() { return Lasting<PMConferenceHost_Export>(); }

        public static PMJobRunner_Export* CreateJobRunner_Export()
        {
            return (PMJobRunner_Export*)Alloc((uint)sizeof(PMJobRunner_Export));
        }

        public static void ReleaseJobRunner_Export(PMJobRunner_Export* p)
        {
            lock (s_Lock) s_Runners.Remove((IntPtr)p);
            Free(p);
        }

        public static PMJobDelegateWrapper* CreateJobDelegateWrapper(PMJobDelegateManaged d)
        {
            PMJobDelegateWrapper* w = (PMJobDelegateWrapper*)Alloc((uint)sizeof(PMJobDelegateWrapper));
            w->m_Handle = GCHandle.ToIntPtr(GCHandle.Alloc(d));
            return w;
        }

        public static void ReleaseJobDelegateWrapper(PMJobDelegateWrapper* w)
        {
            GCHandle.FromIntPtr(w->m_Handle).Free();
            Free(w);
        }

        public static void ReleasePBCGUIDelegateWrapper(PMPBCGUIDelegateWrapper* w)
        {
            GCHandle.FromIntPtr(w->m_Handle).Free();
            Free(w);
        }

        public static void ReleasePBCWin_Export(PMPBCWin_Export* p) { Free(p); }
        public static void ReleaseOperation_Export(PMOperationWin_Export* p) { Free(p); }

        public static OperationManagerWin_Export* GetOperationManagerWin_Export() { return Lasting<OperationManagerWin_Export>(); }
        public static PropertyManagerWin_Export* GetPropertyManagerWin_Export() { return Lasting<PropertyManagerWin_Export>(); }
        public static PMTaskObserverWin_Export* GetTaskObserverWin_Export() { return Lasting<PMTaskObserverWin_Export>(); }
        public static NotificationManagerWin_Export* GetNotificationManagerWin_Export() { return Lasting<NotificationManagerWin_Export>(); }
        public static ExtendedDisplayControllerWin_Export* GetExtendedDisplayController_Export() { return Lasting<ExtendedDisplayControllerWin_Export>(); }

        public static PMPlayerWin_Export* CreatePMPlayerWin_Export()
        {
            return (PMPlayerWin_Export*)Alloc((uint)sizeof(PMPlayerWin_Export));
        }

        public static void ReleasePMPlayerWin_Export(PMPlayerWin_Export* p) { Free(p); }

        public static PMPBCWin_Export* CreatePBCWin_Export(PMPlayerWin_Export* player)
        {
            return (PMPBCWin_Export*)Alloc((uint)sizeof(PMPBCWin_Export));
        }
    }
}
