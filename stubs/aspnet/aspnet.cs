// Stand-in host for ASP.NET under Mono: Debian's xsp4 4.2 stops at start under Mono 6.8
// (TypeLoadException in Mono.Security), so this serves an application folder on 127.0.0.1:PORT.
// HttpListener takes the requests; System.Web's HttpRuntime runs each one in the folder's
// application domain (ApplicationHost.CreateApplicationHost), compiling its .aspx and .ascx at run
// time. The folder's bin/ must hold this exe and the assemblies the pages use.
//     mono aspnet.exe FOLDER [PORT]
using System;
using System.IO;
using System.Net;
using System.Web;
using System.Web.Hosting;

namespace AspNetHost
{
    /// <summary>Lives in the application's domain and hands each request to HttpRuntime.</summary>
    public class Host : MarshalByRefObject
    {
        public static void Main(string[] args)
        {
            string folder = Path.GetFullPath(args[0]);
            int port = args.Length > 1 ? int.Parse(args[1]) : 32772;
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("Serving " + folder + " on http://127.0.0.1:" + port + "/");
            Host host = null;
            while (true)
            {
                var exchange = new Exchange(listener.GetContext());
                // HttpRuntime unloads the domain when bin/ or web.config change: start it again
                try { (host = host ?? Create(folder)).Process(exchange); }
                catch (AppDomainUnloadedException) { (host = Create(folder)).Process(exchange); }
            }
        }

        static Host Create(string folder)
        {
            return (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", folder);
        }

        public void Process(Exchange exchange)
        {
            HttpRuntime.ProcessRequest(new Request(exchange));
        }

        // the listener's domain keeps the host for as long as it runs
        public override object InitializeLifetimeService() { return null; }
    }

    /// <summary>One request of the listener, reached from the application's domain.</summary>
    public class Exchange : MarshalByRefObject
    {
        readonly HttpListenerContext context;
        public Exchange(HttpListenerContext context) { this.context = context; }
        public string Path { get { return context.Request.Url.AbsolutePath; } }
        public string Query { get { return context.Request.Url.Query.TrimStart('?'); } }
        public void Status(int code) { context.Response.StatusCode = code; }
        public void Header(string name, string value)
        {
            // the listener writes the length itself
            if (name != "Content-Length") context.Response.AddHeader(name, value);
        }
        public void Write(byte[] data, int length) { context.Response.OutputStream.Write(data, 0, length); }
        public void Close() { context.Response.Close(); }
    }

    /// <summary>A GET of the exchange's path and query; the answer goes back to the listener.</summary>
    class Request : SimpleWorkerRequest
    {
        readonly Exchange exchange;
        public Request(Exchange exchange) : base(exchange.Path.TrimStart('/'), exchange.Query, TextWriter.Null)
        {
            this.exchange = exchange;
        }
        public override void SendStatus(int statusCode, string statusDescription) { exchange.Status(statusCode); }
        public override void SendKnownResponseHeader(int index, string value) { exchange.Header(GetKnownResponseHeaderName(index), value); }
        public override void SendUnknownResponseHeader(string name, string value) { exchange.Header(name, value); }
        public override void SendResponseFromMemory(byte[] data, int length) { exchange.Write(data, length); }
        public override void EndOfRequest() { exchange.Close(); }
    }
}
