/*
 * The static constructor runs once per test run, on the first access to any member, and points
 * SystemDrive, the working folder and WebServers.xml at this run's scratch setup. Caido and
 * Intermediario each read WebServers.xml when created and rewrite it. Dispose puts back the exact
 * text read, so a test must dispose one before creating another. Parallel runs are turned off for
 * the assembly because all tests share the environment variable, the working folder and that file.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using LoggerClientFacade;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BackEnd.Tests
{
    /// <summary>
    /// Shared test setup: SystemDrive points at a scratch folder, the working folder is the test
    /// output (where RutaWebServices lives), and the server list is written by GenerarWebServices.
    /// </summary>
    public static class Entorno
    {
        /// <summary>
        /// A new GUID per run keeps each run's scratch files apart from earlier runs.
        /// </summary>
        public static readonly string Unidad = Path.Combine(Path.GetTempPath(), "BackEndTests" + Guid.NewGuid().ToString("N"));

        static Entorno()
        {
            // Archivo builds its paths under this folder, so it must exist before any test writes
            // there.
            Directory.CreateDirectory(Path.Combine(Unidad, "MAPCampanas"));
            // The variable is process-wide, so every later call in the run sees the scratch folder
            // as SystemDrive.
            Environment.SetEnvironmentVariable("SystemDrive", Unidad);
            // The relative "WebServers.xml" paths in this class and in the tests resolve against
            // this folder, so this must happen before the list is written.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // This runs after the folder change, so the list for this host lands beside the test
            // binaries before any test reads it.
            new Funciones().GenerarWebServices(Dns.GetHostName());
        }

        /// <summary>Runs the setup above once; each test class calls it first.</summary>
        public static void Preparar()
        {
        }

        public static string Archivo(string relativo)
        {
            return Path.Combine(Unidad, "MAPCampanas", relativo);
        }

        /// <summary>A path inside the stand-in server's folder, stubs/LoggerWS.</summary>
        public static string Servidor(string relativo)
        {
            // Walks up from the output folder until it finds BackEnd.sln, so the test output must
            // sit somewhere below the folder that holds it.
            DirectoryInfo carpeta = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(carpeta.FullName, "BackEnd.sln")))
            {
                carpeta = carpeta.Parent;
            }
            return Path.Combine(carpeta.FullName, "stubs", "LoggerWS", relativo);
        }

        /// <summary>Points the server list at a closed port until disposed.</summary>
        public static IDisposable ServidorCaido()
        {
            return new Caido();
        }

        /// <summary>
        /// Until disposed, server 1's Logger is a listener that passes each call on to the stand-in
        /// but answers the given web method with a server error.
        /// </summary>
        public static IDisposable LoggerQueFallaEn(string metodo)
        {
            return new Intermediario(metodo);
        }

        public static int PuertoLibre()
        {
            // Port 0 lets the OS pick a free port. The port is read and the listener stopped,
            // leaving a port that nothing listens on at this point.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int puerto = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return puerto;
        }

        private class Caido : IDisposable
        {
            /// <summary>
            /// The field initializer runs before the constructor body, so this holds the text from
            /// before the rewrite.
            /// </summary>
            private readonly string original = File.ReadAllText("WebServers.xml");

            public Caido()
            {
                File.WriteAllText("WebServers.xml", Regex.Replace(original, "http://[^/]+/", "http://127.0.0.1:" + PuertoLibre() + "/"));
            }

            public void Dispose()
            {
                File.WriteAllText("WebServers.xml", original);
            }
        }

        private class Intermediario : IDisposable
        {
            private readonly string original = File.ReadAllText("WebServers.xml");
            private readonly HttpListener listener = new HttpListener();

            public Intermediario(string metodo)
            {
                // Server 1's real Logger URL is read while the file is still unchanged, so
                // forwarded calls reach the real service and not this listener.
                string logger = Funciones.ObtenerWebService("1", "Logger");
                string url = "http://127.0.0.1:" + PuertoLibre() + "/";
                listener.Prefixes.Add(url);
                listener.Start();
                // The background loop handles one request at a time until Stop ends listening.
                Task.Run(() =>
                {
                    while (listener.IsListening)
                    {
                        HttpListenerContext llamada = listener.GetContext();
                        string accion = llamada.Request.Headers["SOAPAction"];
                        // The SOAPAction header names the web method. Contains matches any action
                        // whose text includes the given name, not only an exact match.
                        if (accion.Contains(metodo))
                        {
                            // The response is a bare 500 with no body, which the client sees as a
                            // server error.
                            llamada.Response.StatusCode = 500;
                        }
                        else
                        {
                            using (WebClient cliente = new WebClient())
                            using (MemoryStream cuerpo = new MemoryStream())
                            {
                                // The body, content type and SOAPAction are copied unchanged, so
                                // the real service gets the same call.
                                llamada.Request.InputStream.CopyTo(cuerpo);
                                cliente.Headers["Content-Type"] = llamada.Request.ContentType;
                                cliente.Headers["SOAPAction"] = accion;
                                // This blocks until the real Logger answers; its bytes and content
                                // type are passed back as they are.
                                byte[] respuesta = cliente.UploadData(logger, cuerpo.ToArray());
                                llamada.Response.ContentType = cliente.ResponseHeaders["Content-Type"];
                                llamada.Response.OutputStream.Write(respuesta, 0, respuesta.Length);
                            }
                        }
                        // Closing sends the response in both branches; without it the caller would
                        // wait.
                        llamada.Response.Close();
                    }
                });
                // Only that exact Logger URL is replaced, at every place it appears; other service
                // URLs stay as they are.
                File.WriteAllText("WebServers.xml", original.Replace(logger, url + "Logger.asmx"));
            }

            public void Dispose()
            {
                // The file is restored first, so no later call is sent to a listener that has
                // stopped.
                File.WriteAllText("WebServers.xml", original);
                listener.Stop();
            }
        }
    }
}
