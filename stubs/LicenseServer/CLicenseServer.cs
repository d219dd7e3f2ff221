// Stand-in for the licence server that CLicenseClient.ValidateAsync posts to (not the real server,
// which this project does not have). It listens on a loopback port and refuses every request, so no
// licence can pass through it.
using System;
using System.Net;
using System.Text;

namespace WELRENEX.Stubs
{
    public class CLicenseServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();

        /// <summary>Listens on http://127.0.0.1:APort/ until disposed.</summary>
        public CLicenseServer(int APort)
        {
            _listener.Prefixes.Add($"http://127.0.0.1:{APort}/");
            _listener.Start();
            _listener.BeginGetContext(MAnswer, null);
        }

        private void MAnswer(IAsyncResult AResult)
        {
            HttpListenerContext context;
            try { context = _listener.EndGetContext(AResult); }
            catch (Exception) { return; } // the listener was stopped
            _listener.BeginGetContext(MAnswer, null);

            byte[] body = Encoding.UTF8.GetBytes("{\"status\":\"INVALID\",\"message\":\"Licence refused.\"}");
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        public void Dispose() => _listener.Close();

        /// <summary>mono LicenseServer.exe [port]: runs the stand-in until Enter is pressed.</summary>
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8085;
            using (new CLicenseServer(port))
            {
                Console.WriteLine($"Licence stand-in refusing every request on http://127.0.0.1:{port}/");
                Console.ReadLine();
            }
        }
    }
}
