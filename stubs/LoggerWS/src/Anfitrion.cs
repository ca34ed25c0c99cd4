// Stand-in for the back-end web-service host: serves the .asmx services of this folder over
// HttpListener on 127.0.0.1, through ASP.NET's own hosting (Debian's xsp4 does not start here).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace LoggerWS
{
    public static class Program
    {
        static void Main()
        {
            int puerto = int.Parse(ConfigurationManager.AppSettings["Puerto"]);
            // The executable lives in bin/, below the application root.
            string raiz = Path.GetDirectoryName(Path.GetDirectoryName(typeof(Program).Assembly.Location));
            Anfitrion anfitrion = (Anfitrion)ApplicationHost.CreateApplicationHost(typeof(Anfitrion), "/", raiz);
            anfitrion.Escuchar(puerto);
        }
    }

    /// <summary>
    /// Lives in the ASP.NET application domain and hands each request to HttpRuntime.
    /// </summary>
    public class Anfitrion : MarshalByRefObject
    {
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Escuchar(int puerto)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + puerto + "/");
            listener.Start();
            Console.WriteLine("LoggerWS en http://127.0.0.1:" + puerto + "/");
            while (true)
            {
                HttpListenerContext contexto = listener.GetContext();
                ThreadPool.QueueUserWorkItem(estado => HttpRuntime.ProcessRequest(new Peticion(contexto)));
            }
        }
    }

    /// <summary>
    /// One HttpListener request as ASP.NET sees it; the response is buffered and written to the
    /// listener's output stream at the end.
    /// </summary>
    public class Peticion : SimpleWorkerRequest
    {
        private readonly HttpListenerContext contexto;
        private readonly byte[] cuerpo;
        private readonly MemoryStream respuesta = new MemoryStream();

        public Peticion(HttpListenerContext contexto)
            : base(contexto.Request.Url.AbsolutePath.TrimStart('/'), contexto.Request.Url.Query.TrimStart('?'), TextWriter.Null)
        {
            this.contexto = contexto;
            MemoryStream entrada = new MemoryStream();
            contexto.Request.InputStream.CopyTo(entrada);
            cuerpo = entrada.ToArray();
        }

        public override string GetHttpVerbName()
        {
            return contexto.Request.HttpMethod;
        }

        public override string GetKnownRequestHeader(int index)
        {
            return contexto.Request.Headers[GetKnownRequestHeaderName(index)];
        }

        public override string[][] GetUnknownRequestHeaders()
        {
            List<string[]> cabeceras = new List<string[]>();
            foreach (string nombre in contexto.Request.Headers.AllKeys)
            {
                if (GetKnownRequestHeaderIndex(nombre) < 0)
                {
                    cabeceras.Add(new[] { nombre, contexto.Request.Headers[nombre] });
                }
            }
            return cabeceras.ToArray();
        }

        public override byte[] GetPreloadedEntityBody()
        {
            return cuerpo;
        }

        public override bool IsEntireEntityBodyIsPreloaded()
        {
            return true;
        }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            // Only the code is set; statusDescription is ignored here, whereas a full host such as
            // IIS also sends the description.
            contexto.Response.StatusCode = statusCode;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            // Only Content-Type reaches the listener response; every other known header ASP.NET
            // sends is dropped here, where IIS would write them all.
            if (index == HeaderContentType)
            {
                contexto.Response.ContentType = value;
            }
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            respuesta.Write(data, 0, length);
        }

        public override void EndOfRequest()
        {
            contexto.Response.ContentLength64 = respuesta.Length;
            respuesta.WriteTo(contexto.Response.OutputStream);
            contexto.Response.Close();
        }
    }
}
