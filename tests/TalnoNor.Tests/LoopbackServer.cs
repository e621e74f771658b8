/*
 * Runs a small HTTP server on a free loopback port, serving from a background thread. The
 * constructor picks the port and starts both the HttpListener and the Serve loop. Serve records
 * each URL, asks the given function for a body, and answers 404 when the function returns null.
 * Dispose closes the listener, and that ends the loop.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace TalnoNor.Tests
{
    /// <summary>
    /// An HTTP server on 127.0.0.1 for the tests: it records each request's URL and answers with
    /// the bytes that the test's function gives for it.
    /// </summary>
    sealed class LoopbackServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Func<Uri, byte[]> answer;
        public List<Uri> Requests { get; } = new List<Uri>();
        public string Url { get; }

        public LoopbackServer(Func<Uri, byte[]> answer)
        {
            this.answer = answer;
            // Port 0 lets the system pick a free port; the probe is then stopped so that
            // HttpListener can bind the same number.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            // The thread runs in the background so the test process can exit while the loop is
            // still blocked in GetContext.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // GetContext throws once Dispose closes the listener, and returning at that point
                // ends the thread quietly.
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                // The list is locked because this thread adds to it while test code may be reading
                // it.
                lock (Requests) Requests.Add(context.Request.Url);
                byte[] body = answer(context.Request.Url);
                if (body == null)
                {
                    context.Response.StatusCode = 404;
                    body = new byte[0];
                }
                // The length is set before writing, so every response, including an empty 404, is
                // sent with a fixed length.
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
