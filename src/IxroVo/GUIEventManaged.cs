/*
 * Holds callbacks for GUI events. Handlers are combined through ListenerEvent, beginning with the
 * one given to the constructor. raise_ListenerEvent calls each of them in order with the event
 * name and a data dictionary, and does nothing when no handler remains.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IxroVo
{
    #region GUIEventManaged
    public delegate void GUIEventHandler(String EventName, Dictionary<string, Object> InData);

    public sealed class GUIEventManaged : IDisposable
    {
        protected GUIEventHandler OnListenerEvent;
        public GUIEventManaged(GUIEventHandler _d)
        {
            ListenerEvent += _d;
        }

        public event GUIEventHandler ListenerEvent
        {
            add { OnListenerEvent = (GUIEventHandler)Delegate.Combine(OnListenerEvent, value); }
            remove { OnListenerEvent = (GUIEventHandler)Delegate.Remove(OnListenerEvent, value); }
        }

        public void raise_ListenerEvent(String EventName, Dictionary<string, Object> InData)
        {
            // The local copy means the null check and the call act on the same delegate, even if
            // the handler list changes meanwhile.
            GUIEventHandler h = OnListenerEvent;
            if (h != null)
                h(EventName, InData);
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
    
}
