/*
 * Provides two wrappers for data delivery. DataManaged keeps a multicast DataHandler and calls it
 * with a key/value dictionary. DataServiceManaged holds a native data-service export plus a small
 * listener map that its constructor allocates natively. The string constants give key names that
 * callers can use in those dictionaries. Disposing DataServiceManaged with disposing set to true
 * runs Cleanup, and the false path does nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace IxroVo
{
    #region DataManaged
    public delegate void DataHandler(Dictionary<string, Object> InData);

    public sealed class DataManaged : IDisposable
    {
        protected DataHandler OnListenerEvent;
        public DataManaged(DataHandler _d)
        {
            // Delegate.Combine on a null current value returns the added handler itself, so a null
            // _d leaves the event with no listeners.
            ListenerEvent += _d;
        }

        public event DataHandler ListenerEvent
        {
            add { OnListenerEvent = (DataHandler)Delegate.Combine(OnListenerEvent, value); }
            remove { OnListenerEvent = (DataHandler)Delegate.Remove(OnListenerEvent, value); }
        }

        public void raise_ListenerEvent(Dictionary<string, Object> InData)
        {
            // Copying the delegate to a local before the null test keeps the test and the call on
            // the same delegate, even if another thread removes handlers in between.
            DataHandler h = OnListenerEvent;
            if (h != null)
                h(InData);
        }

        protected void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    #endregion
    #region DataServiceManaged
    public sealed partial class DataServiceManaged : IDisposable
    {
        public const String Ticket = "Ticket";
        public const String Event = "Event";
        public const String Data = "Data";
        public const String DataLen = "DataLen";

        unsafe DataServiceWin_Export* m_pDataService_Export;
        unsafe NativeListenerMap* m_DataListnerMap;

        [Category("IxroVo")]
        [Description("DataService wrapper for managed cpp")]
        public unsafe DataServiceManaged(DataServiceWin_Export* pExport)
        {
            this.m_pDataService_Export = pExport;
            // Allocates 8 bytes, which is room for two 32-bit ints. Both ints are zeroed before
            // CreateMapHead's result is written into the first one.
            NativeListenerMap* map = (NativeListenerMap*)NativeMethods.New(8u);
            bool constructed = false;
            try
            {
                if (map != null)
                {
                    *(int*)map = 0;
                    *((int*)map + 1) = 0;
                    *(int*)map = NativeMethods.CreateMapHead((NativeMapSeed*)map);
                }
                constructed = true;
            }
            finally
            {
                // Frees the block only if an exception escaped before constructed was set, so a
                // throwing CreateMapHead does not leave it allocated. A null map still reaches the
                // field.
                if (!constructed)
                    NativeMethods.Delete(map, 8u);
            }
            this.m_DataListnerMap = map;
        }
        protected unsafe void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }
            Cleanup();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    #endregion
}
