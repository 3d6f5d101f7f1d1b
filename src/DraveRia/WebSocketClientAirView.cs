/*
 * Wraps a WebSocketSharp client in one shared static instance that callers get from
 * GetWebSocketClientAirView. setUpWebsocket must run before connectToWebSocket, since it builds
 * the socket and attaches the four event handlers. Incoming frames are repackaged as
 * returnWebSocketMsg and raised through WebSocketEventNotify. Socket errors and server closes both
 * go to disconnectFromWebSocket, which tells listeners about the close, detaches the handlers and
 * drops the socket.
 */
using System;
using System.Drawing.Imaging;
using WebSocketSharp;

namespace DraveRia
{
    public class WebSocketClientAirView
    {
        private AppSetting m_Setting;
        private static WebSocketClientAirView g_WebSocketClientAirView;
        private WebSocket ws;
        /// <summary>
        /// Static, so the value is shared by every instance, including one created after a release;
        /// only the open callback sets it, and disconnect clears it.
        /// </summary>
        private static bool isOpen = false;
        /// <summary>
        /// Interface define
        /// </summary>

        #region WebSocketEvent
        public class returnWebSocketMsg : EventArgs
        {
            public byte[] returnResultByte { get; set; }
            public String returnResultString { get; set; }

        }
        public event EventHandler<returnWebSocketMsg> WebSocketEventNotify;
		#endregion

		/// <summary>
		/// Create the WebSocketClientAirView instance.
		/// </summary>
		/// 
		public static WebSocketClientAirView GetWebSocketClientAirView()
        {
            // If don't have an instance, create it.
            if (g_WebSocketClientAirView != null)
                return g_WebSocketClientAirView;
            else
            {
                g_WebSocketClientAirView = new WebSocketClientAirView();
                return g_WebSocketClientAirView;
            }
        }

        public static void ReleaseWebSocketClientAirView()
        {
            if (g_WebSocketClientAirView != null)
            {
                // Only drops the reference and does not close any live socket.
                g_WebSocketClientAirView = null;
            }
        }

        public bool isWebSocketOpen()
        {
            return isOpen;
        }

        public void setUpWebsocket(String ip , String port)
        {

           
            ws = new WebSocket("ws://" + ip + ":"+ port);
            ws.OnOpen += Ws_OnOpen;
            ws.OnMessage += Ws_OnMessage;
            ws.OnError += Ws_OnError;
            ws.OnClose += Ws_OnClose;

        }

        public void connectToWebSocket()
        {
            // Throws NullReferenceException if setUpWebsocket was never called or disconnect has
            // already set ws to null.
            ws.Connect();
        }

        public void disconnectFromWebSocket()
        {
            returnWebSocketMsg returnWSMsg = new returnWebSocketMsg();
            returnWSMsg.returnResultString = "WEBSOCKET_CLOSE";
            // Listeners get this close message even when ws is already null.
            OnWebSocketEventNotify(returnWSMsg);
            isOpen = false;
            if (ws != null)
            {
                // Handlers are removed before Close, so the close event that Close raises cannot
                // call this method again.
                ws.OnOpen -= Ws_OnOpen;
                ws.OnMessage -= Ws_OnMessage;
                ws.OnError -= Ws_OnError;
                ws.OnClose -= Ws_OnClose;
                ws.Close();
                ws = null;
            }
        }

        private void Ws_OnOpen(object sender, EventArgs e)
        {
            Console.WriteLine("Connect success!");
            isOpen = true;
        }

        private void Ws_OnMessage(object sender, MessageEventArgs e)
        {
            // Only one property is filled: returnResultByte for binary frames, returnResultString
            // for text. Listeners can tell the kind by which one is non-null.
            if(e.IsBinary == true)
            {
                returnWebSocketMsg returnWSMsg = new returnWebSocketMsg();
                returnWSMsg.returnResultByte = e.RawData;
                OnWebSocketEventNotify(returnWSMsg);

            }
            else
            {
                returnWebSocketMsg returnWSMsg = new returnWebSocketMsg();
                returnWSMsg.returnResultString = e.Data;
                OnWebSocketEventNotify(returnWSMsg);

            }

        }
        
        protected virtual void OnWebSocketEventNotify(returnWebSocketMsg e)
        {
            // Reads the delegate into a local so that a subscriber leaving between the null check
            // and the call cannot cause a null invocation.
            EventHandler<returnWebSocketMsg> handler = WebSocketEventNotify;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void Ws_OnError(object sender, ErrorEventArgs e)
        {
            Console.WriteLine("ERROR:" + e.Exception);
            disconnectFromWebSocket();
        }

        private void Ws_OnClose(object sender, CloseEventArgs e)
        {

            Console.WriteLine("CLOSE:"+e.Reason);
            disconnectFromWebSocket();
        }
    }
}
