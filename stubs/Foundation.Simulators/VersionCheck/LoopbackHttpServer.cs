// Stand-in for a web host: a small HttpListener on a free 127.0.0.1 port that hands each request to a handler.
// The loopback servers (the version-check server and the API server) run on it; tests start and stop it.
using System.Net;
using System.Net.Sockets;

namespace Foundation.Simulators.VersionCheck
{
    public sealed class LoopbackHttpServer : IDisposable
    {
        private readonly HttpListener _listener;
        private readonly Func<HttpListenerContext, Task> _handler;
        private readonly Task _loop;

        /// <summary>The base address, "http://127.0.0.1:{port}/".</summary>
        public string BaseUrl { get; }

        public LoopbackHttpServer(Func<HttpListenerContext, Task> handler)
        {
            _handler = handler;
            for (var attempt = 0; ; attempt++)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                var port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                BaseUrl = $"http://127.0.0.1:{port}/";
                _listener = new HttpListener();
                _listener.Prefixes.Add(BaseUrl);
                try
                {
                    _listener.Start();
                    break;
                }
                catch (HttpListenerException) when (attempt < 5)
                {
                    _listener.Close();
                }
            }

            _loop = Task.Run(AcceptAsync);
        }

        private async Task AcceptAsync()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception) when (!_listener.IsListening)
                {
                    return;
                }

                _ = Task.Run(() => ServeAsync(context));
            }
        }

        private async Task ServeAsync(HttpListenerContext context)
        {
            try
            {
                await _handler(context);
            }
            catch (Exception)
            {
                context.Response.StatusCode = 500;
            }
            finally
            {
                try { context.Response.Close(); } catch (Exception) { }
            }
        }

        public void Dispose()
        {
            _listener.Stop();
            _listener.Close();
            try { _loop.Wait(TimeSpan.FromSeconds(2)); } catch (Exception) { }
        }
    }
}
