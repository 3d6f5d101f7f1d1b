/*
 * Starts a loopback websocket-sharp server that sends a binary frame and then a text frame on
 * open. It then checks that the shared AirView client reports both frames, and reports
 * WEBSOCKET_CLOSE once the server stops.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using WebSocketSharp.Server;
using Xunit;

namespace DraveRia.Tests
{
    public class WebSocketClientAirViewTests
    {
        class Frames : WebSocketBehavior
        {
            protected override void OnOpen()
            {
                Send(new byte[] { 1, 2, 3 });
                Send("hello");
            }
        }

        /// <summary>
        /// Polls every 50 ms for up to 100 tries, about five seconds, then checks once more.
        /// </summary>
        static bool WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
                Thread.Sleep(50);
            return done();
        }

        [Fact]
        public void AirViewClient_ReceivesFrames_AndReportsTheClose()
        {
            // Binding port 0 lets the OS pick a free port; the listener is stopped so the server
            // can take it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            WebSocketServer server = new WebSocketServer("ws://127.0.0.1:" + port);
            server.AddWebSocketService<Frames>("/");
            server.Start();

            List<WebSocketClientAirView.returnWebSocketMsg> got = new List<WebSocketClientAirView.returnWebSocketMsg>();
            WebSocketClientAirView client = WebSocketClientAirView.GetWebSocketClientAirView();
            // The handler may run off the test thread, so every access to the list is locked.
            client.WebSocketEventNotify += (s, e) => { lock (got) got.Add(e); };
            try
            {
                client.setUpWebsocket("127.0.0.1", port.ToString());
                client.connectToWebSocket();
                Assert.True(client.isWebSocketOpen());
                Assert.True(WaitFor(() => { lock (got) return got.Count >= 2; }));
                lock (got)
                {
                    // A binary frame fills only the byte field, and a text frame fills only the
                    // string field.
                    Assert.Equal(new byte[] { 1, 2, 3 }, got[0].returnResultByte);
                    Assert.Null(got[0].returnResultString);
                    Assert.Equal("hello", got[1].returnResultString);
                    Assert.Null(got[1].returnResultByte);
                }

                server.Stop();
                Assert.True(WaitFor(() => { lock (got) return got.Exists(m => m.returnResultString == "WEBSOCKET_CLOSE"); }));
                Assert.False(client.isWebSocketOpen());
            }
            finally
            {
                // Releases the shared client obtained above even when an assertion fails.
                WebSocketClientAirView.ReleaseWebSocketClientAirView();
            }
        }
    }
}
