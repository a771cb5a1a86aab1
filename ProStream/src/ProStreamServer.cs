/*
 * Serves the current metadata over HTTP. The constructor starts an HttpListener on the given host
 * and port, registers a GET /metadata route and starts a dedicated thread that handles requests
 * one at a time. Each response is built from the fields last set through UpdateMetadata, and
 * Dispose cancels the loop and stops the listener.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Solrovan.Sys;

namespace Solrovan
{
    /// <summary>
    /// One route: a request is dispatched to HttpHandler when its method and absolute path both
    /// match exactly.
    /// </summary>
    public class Handler
    {
        public string Method { get; set; }
        public string Path { get; set; }
        public Func<HttpListenerContext, Task> HttpHandler { get; set; }
    }

    public class ProStreamServer
        : DataStream, IDisposable
    {
        ////////////////////////////////////////////////////////////////////////////
        //fields                                                                  //
        ////////////////////////////////////////////////////////////////////////////

        #region fields

        private HttpListener Listener;
        private Thread ServerThread;
        private CancellationTokenSource Cts = new CancellationTokenSource();
        private List<Handler> Handlers = new List<Handler>();

        #endregion

        ////////////////////////////////////////////////////////////////////////////
        //construction / destruction                                              //
        ////////////////////////////////////////////////////////////////////////////

        #region construction / destruction

        public ProStreamServer(string host, int port)
        {
            Listener = new HttpListener();
            // The constructor throws if the prefix cannot be registered or the listener fails to
            // start, before any thread exists.
            Listener.Prefixes.Add($"http://{host}:{port}/");
            Listener.Start();

            RegisterHandlers();

            ServerThread = new Thread(DoRequestHandler);
            ServerThread.Start();
        }

        #endregion

        #region public methods

        private void RegisterHandlers()
        {
            AddHandler("GET", "/metadata", async (ctx) =>
            {
                HttpListenerResponse response = ctx.Response;
                byte[] buffer = Encoding.UTF8.GetBytes(GetMetadata().ToString());
                response.ContentType = "text/xml";
                response.ContentEncoding = Encoding.UTF8;
                response.ContentLength64 = buffer.Length;

                await response.OutputStream.WriteAsync(buffer, 0, buffer.Length);
            });
        }

        private void AddHandler(string method, string path, Func<HttpListenerContext, Task> action)
        {
            Handlers.Add(new Handler { Method = method, Path = path, HttpHandler = action });
        }

        private void DoRequestHandler()
        {
            CancellationToken cToken = Cts.Token;

            while (cToken.IsCancellationRequested == false)
            {
                try
                {
                    // Blocks this thread on each request in turn, so a slow client delays the next
                    // one. Exceptions, including the one raised when Dispose stops the listener,
                    // are logged and the loop then re-checks cancellation.
                    HandleIncomingConnections().GetAwaiter().GetResult();
                }
                catch (Exception e1)
                {
                    DebugLog.DoDbgLog("ProStreamPlugin", "DoRequestHandler", 
                        e1.Message, EVT_LOG_TYPE.EVT_ERROR);
                }
            }
        }

        public async Task HandleIncomingConnections()
        {

            var ctx = await Listener.GetContextAsync();
            
            var req = ctx.Request;

            for (int i = 0; i < Handlers.Count; i++)
            {
                Handler rh = Handlers[i];
                // Method and path comparisons are case-sensitive, so a request for "/Metadata"
                // matches nothing.
                if (rh.Method != req.HttpMethod)
                    continue;

                if (rh.Path != req.Url.AbsolutePath)
                    continue;

                // Every matching handler runs, in registration order.
                await rh.HttpHandler(ctx);
            }
            // Closing here also answers unmatched requests, with the listener's default status and
            // an empty body.
            ctx.Response.Close();

        }

        public void Dispose()
        {
            Cts.Cancel();
            Listener.Stop();
            // Waits at most one second for the request thread to leave its loop.
            ServerThread.Join(1000);
        }

        #endregion
    }
}
