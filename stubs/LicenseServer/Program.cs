// Stand-in for the licence server, which can't be had here. It answers every request with a
// refusal, whatever it is sent, so no licence ever passes through it.
using System;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace LicenseServer
{
    public static class Program
    {
        public const string RefusalReason = "licence refused by the stand-in server";

        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:5087/";
            Start(prefix);
            Console.WriteLine("licence stand-in listening on " + prefix);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Starts listening before it returns, then answers on a background task until the
        /// listener is stopped.
        /// </summary>
        public static HttpListener Start(string prefix)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    Refuse(listener.GetContext());
                }
            });
            return listener;
        }

        private static void Refuse(HttpListenerContext context)
        {
            byte[] body = Encoding.UTF8.GetBytes(
                "{\"success\":false,\"valido\":false,\"active\":0,\"status\":\"refused\",\"error\":\"" + RefusalReason + "\"}");
            context.Response.StatusCode = 403;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
