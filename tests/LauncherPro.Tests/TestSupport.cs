using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Xunit;

// AppState and ResourceStrings are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LauncherPro.Tests
{
    /// <summary>
    /// A local HTTP responder on 127.0.0.1: it answers every request with one fixed reply and
    /// keeps the first request it received.
    /// </summary>
    internal sealed class Responder : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        private readonly TaskCompletionSource<(HttpListenerRequest Request, string Body)> first = new();

        public Responder(string prefix, string reply)
        {
            listener.Prefixes.Add(prefix);
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context = await listener.GetContextAsync();
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    first.TrySetResult((context.Request, body));
                    byte[] bytes = System.Text.Encoding.UTF8.GetBytes(reply);
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            });
        }

        public (HttpListenerRequest Request, string Body) FirstRequest()
        {
            Assert.True(first.Task.Wait(TimeSpan.FromSeconds(20)), "no request reached the responder");
            return first.Task.Result;
        }

        public void Dispose() => listener.Close();
    }
}
