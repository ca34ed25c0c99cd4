/*
 * Static helpers for a desktop client agent, built mostly around one pattern. ObtenerWSDisponible
 * probes web-service servers 1, 2 and 3 in that order. A getter then calls the first server that
 * answered and falls back to a hardcoded default when none answers or the call throws. Failures go
 * to GuardarError, which reports them to the service and, if that fails too, appends them to a
 * local log file. The file also holds loopback socket helpers, in which SocketListen and its
 * callback share the static RespuestaSocket, plus localized text lookup from XML, generation and
 * reading of the server-address file, cleanup of the previous session's records, and checks on
 * Windows services. Every service-backed getter re-probes first, so a single call can cost up to
 * three probe round-trips before the real request.
 */
using System;
using System.Text;
using System.Configuration;
using System.Xml;
using System.Xml.Serialization;
using DraveNix;
using AgenteEntidades;
using System.Security.Cryptography;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using Encriptacion;
using LoggerClientFacade.Clases;
using System.Management;
using System.ServiceProcess;
using System.Net.Sockets;
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace LoggerClientFacade
{
    /// <summary>
    /// Almost every member is static. The instance methods can be called on any new instance,
    /// because RegistrarLogTelefonia's lock is per instance and SocketListen creates a fresh
    /// instance for each log line.
    /// </summary>
    public class Funciones
    {
        /// <summary>
        /// Win32 import that fills a LASTINPUTINFO with the tick count of the last keyboard or
        /// mouse input in the session. It returns false on failure, and SetLastError keeps the
        /// error code available to Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "GetLastInputInfo", SetLastError = true)]
        private static extern Boolean GetLastInputInfo(ref LASTINPUTINFO lii);

        /// <summary>
        /// Returns the login text from the first server that answers. It returns an empty string
        /// when no server answers, or when the call fails or runs past its 5-second timeout.
        /// </summary>
        public static string ObtenerTextoLogin()
        {
            string Texto = string.Empty;

            // -1 from ObtenerWSDisponible means none of the three servers passed its probe, so the
            // default is returned without any further network call.
            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    // The proxy is built with the same server index that passed the probe. The
                    // return inside the try means Texto is only reached on failure.
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    Funciones.Timeout = 5000;
                    return Funciones.ObtenerTextoLogin(GetToken());
                }
                catch { }
            }
            return Texto;


        }

        /// <summary>
        /// Reports an exception to the service together with the local host name and the token.
        /// GuardarError never lets an exception escape, because every failure path ends in
        /// GuardarErrorDesconectado, which swallows its own errors.
        /// </summary>
        public static void GuardarError(Exception ex)
        {
            try
            {
                int WSDisponible = ObtenerWSDisponible();
                if (WSDisponible == -1)
                {
                    // Throwing here sends the no-server case down the same local-file fallback as
                    // a failed report.
                    throw new ApplicationException("WebServices no disponibles");
                }

                LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);

                // Only one level of inner exception is reported, and only its message. Its stack
                // trace and any deeper inner exceptions are dropped.
                String InnerException = string.Empty;
                if (ex.InnerException != null)
                {
                    InnerException = ex.InnerException.Message;
                }
                Funciones.GuardarError(ex.Source, ex.Message, ex.StackTrace, Dns.GetHostName(), InnerException, GetToken());
            }
            catch (Exception exx)
            {
                // Both the original exception and the one from the reporting attempt are written
                // locally, so the log shows what failed and why it could not be reported.
                GuardarErrorDesconectado(ex);
                GuardarErrorDesconectado(exx);
            }


        }


        /// <summary>
        /// Sends the message as one datagram to port 2104 on the loopback address. For UDP, Connect
        /// only sets the default destination and does no handshake, so a successful return does not
        /// mean anything was listening. Errors are reported through GuardarError rather than
        /// thrown.
        /// </summary>
        public static void UDPSend(string Mensaje)
        {
            try
            {
                int port = 2104;
                using (UdpClient udpClient = new UdpClient())
                {
                    udpClient.Connect("127.0.0.1", port);

                    // ASCII encoding replaces every non-ASCII character, such as accented letters,
                    // with '?' before sending.
                    Byte[] arrBytesEnviar = Encoding.ASCII.GetBytes(Mensaje);

                    udpClient.Send(arrBytesEnviar, arrBytesEnviar.Length);
                    udpClient.Close();
                }
            }
            catch (Exception ex)
            {
                GuardarError(ex);
            }
        }

        /// <summary>
        /// Same datagram send as the loopback overload but with a caller-chosen destination. Unlike
        /// that overload, it rethrows failures to the caller instead of logging them.
        /// </summary>
        public static void UDPSend(string Mensaje, string IP, int Puerto)
        {
            try
            {
                using (UdpClient udpClient = new UdpClient())
                {
                    udpClient.Connect(IP, Puerto);

                    Byte[] arrBytesEnviar = Encoding.ASCII.GetBytes(Mensaje);

                    udpClient.Send(arrBytesEnviar, arrBytesEnviar.Length);
                    udpClient.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Opens a TCP connection, writes the ASCII bytes and closes, without reading any reply. It
        /// returns true once the write completes, and false when the connection or write fails,
        /// with the failure reported through GuardarError.
        /// </summary>
        public static bool TCPSend(string Mensaje, string IP, int Puerto)
        {
            bool RespuestaEnvio = false;
            try
            {
                using (TcpClient tcpClient = new TcpClient())
                {
                    tcpClient.Connect(IP, Puerto);

                    NetworkStream ns = tcpClient.GetStream();

                    // The write is skipped when the stream reports it cannot be written, and that
                    // case is reported as an ApplicationException and yields false.
                    if (ns.CanWrite)
                    {
                        Byte[] arrBytesEnviar = Encoding.ASCII.GetBytes(Mensaje);
                        ns.Write(arrBytesEnviar, 0, arrBytesEnviar.Length);

                        tcpClient.Close();
                        ns.Close();

                        RespuestaEnvio = true;
                    }
                    else
                    {
                        GuardarError(new ApplicationException("cannot write data from this stream"));

                        tcpClient.Close();
                        RespuestaEnvio = false;
                    }
                }
            }
            catch (SocketException SE)
            {
                RespuestaEnvio = false;
                GuardarError(SE);
            }
            catch (Exception ex)
            {
                RespuestaEnvio = false;
                GuardarError(ex);
            }
            return RespuestaEnvio;
        }

        /// <summary>
        /// Managed mirror of the native LASTINPUTINFO: two 32-bit fields, 8 bytes in all. cbSize
        /// must hold the struct size before the call, or GetLastInputInfo fails.
        /// </summary>
        private struct LASTINPUTINFO
        {
            public Int32 cbSize;
            /// <summary>
            /// The native field is an unsigned 32-bit tick count. Reading it as Int32 keeps the
            /// same bits as Environment.TickCount, which the idle calculation relies on.
            /// </summary>
            public Int32 dwTime;
        }

        /// <summary>
        /// Returns the service's value for this flag, or 0 when no server answers or the call fails
        /// or exceeds 5 seconds.
        /// </summary>
        public static int ObtenerMostrarCerrarAsistencia()
        {
            int MostrarCerrarAsistencia = 0;

            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    Funciones.Timeout = 5000;
                    return Funciones.ObtenerMostrarCerrarAsistencia(GetToken());
                }
                catch { }
            }
            return MostrarCerrarAsistencia;
        }

        /// <summary>
        /// Returns the logout delay in minutes from the service, with 15 as the fallback. The
        /// remote call is limited to 5 seconds.
        /// </summary>
        public static int ObtenerMinutosLogOut()
        {
            int MinutosLogOut = 15;

            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    Funciones.Timeout = 5000;
                    return Funciones.ObtenerMinutosLogOut(GetToken());
                }
                catch { }
            }
            return MinutosLogOut;
        }

        /// <summary>
        /// Fallback value is 20. No Timeout is set here, so the proxy's own default timeout applies
        /// to this call.
        /// </summary>
        public static int ObtenerArea103()
        {
            int Area = 20;

            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    Area = Funciones.ObtenerArea103(GetToken());
                }
                catch { }
            }
            return Area;
        }

        /// <summary>
        /// Returns a per-host timeout, sending HostName to the service. It falls back to 30 when no
        /// server answers or the call throws.
        /// </summary>
        public static int ObtenerTimeOut(string HostName)
        {
            int TimeOut = 30;

            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    TimeOut = Funciones.ObtenerTimeOut(HostName, GetToken());
                }
                catch { }
            }
            return TimeOut;
        }

        /// <summary>
        /// Returns the service's alert timeout, or 2 on any failure.
        /// </summary>
        public static int ObtenerTimeOutAlert()
        {
            int TimeOut = 2;

            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    TimeOut = Funciones.ObtenerTimeOutAlert(GetToken());
                }
                catch { }
            }
            return TimeOut;
        }

        /// <summary>
        /// Returns the interval from the service, or 360000 milliseconds, which is 360 seconds or 6
        /// minutes, when no server answers.
        /// </summary>
        public static int ObteneraAuditarXMLAbiertosTimer()
        {
            int MilisegundosAuditar = 360000;

            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    MilisegundosAuditar = Funciones.ObteneraAuditarXMLAbiertosTimer(GetToken());
                }
                catch { }
            }
            return MilisegundosAuditar;
        }

        /// <summary>
        /// Instance method that reports the agent type and version, host and OS to the service. It
        /// does nothing when no server answers and silently drops any failure of the call.
        /// </summary>
        public void GuardarVersion(string TipoAgente, string VersionAgente, string HostName, string SistemaOperativo)
        {
            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    Funciones.GuardarVersion(TipoAgente, VersionAgente, HostName, SistemaOperativo, GetToken());
                }
                catch { }
            }


        }

        /// <summary>
        /// Last-resort error sink: it appends a block with message, source, stack trace, inner
        /// message and local time to %SystemDrive%\MAPCampanas\MAPErrores.log. Any failure,
        /// including a missing folder (AppendAllText creates the file but not the directory) or a
        /// null exception, is swallowed, and the record is lost.
        /// </summary>
        public static void GuardarErrorDesconectado(Exception ex)
        {
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                string ArchivoErrores = System.Environment.GetEnvironmentVariable("SystemDrive")
                                            + "\\MAPCampanas\\MAPErrores.log";

                sb.AppendLine("*******************************************************");
                sb.AppendLine("Message: " + ex.Message);
                sb.AppendLine("Source: " + ex.Source);
                sb.AppendLine("StackTrace: " + ex.StackTrace);
                if (ex.InnerException != null)
                {
                    sb.AppendLine("InnerException: " + ex.InnerException.Message);
                }
                // DateTime.Now is formatted with the current culture, so the date layout in the
                // file depends on the machine's regional settings.
                sb.AppendLine("Fecha: " + DateTime.Now);
                // AppendAllText opens and closes the file on each call, and each record starts
                // with the asterisk separator line so consecutive entries stay distinguishable.
                System.IO.File.AppendAllText(ArchivoErrores, sb.ToString());
            }
            catch
            {

            }

        }

        /// <summary>
        /// Probes servers 1, 2 and 3 in that order with a 2-second timeout each and returns the
        /// index of the first whose TestWS call does not throw, or -1 if all fail. Example: if
        /// server 1 times out and server 2 answers, the result is 2 after roughly 2 seconds plus
        /// server 2's reply time.
        /// </summary>
        public static int ObtenerWSDisponible()
        {
            int ID_WS = -1;

            try
            {
                LoggerWSE4.Funciones.Funciones Funciones1 = new LoggerWSE4.Funciones.Funciones(1);
                Funciones1.Timeout = 2000;
                // Only the absence of an exception counts as success. Any return value of TestWS
                // is ignored.
                Funciones1.TestWS(GetToken());
                ID_WS = 1;
            }
            catch (Exception)
            {

            }
            // Returning early keeps a working server 1 from also costing probes of servers 2 and
            // 3.
            if (ID_WS != -1)
            {
                return ID_WS;
            }

            try
            {
                LoggerWSE4.Funciones.Funciones Funciones2 = new LoggerWSE4.Funciones.Funciones(2);
                Funciones2.Timeout = 2000;
                Funciones2.TestWS(GetToken());
                ID_WS = 2;
            }
            catch (Exception)
            {

            }
            if (ID_WS != -1)
            {
                return ID_WS;
            }

            try
            {
                LoggerWSE4.Funciones.Funciones Funciones3 = new LoggerWSE4.Funciones.Funciones(3);
                Funciones3.Timeout = 2000;
                Funciones3.TestWS(GetToken());
                ID_WS = 3;
            }
            catch (Exception)
            {

            }

            return ID_WS;
        }

        /// <summary>
        /// True only when some server answers the probe and that same server's TestBD returns true.
        /// Any exception from TestBD yields false.
        /// </summary>
        public static bool VerificarServidores()
        {
            bool VerificarServidores = true;

            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible == -1)
            {
                VerificarServidores = false;
            }


            if (VerificarServidores)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    VerificarServidores = Funciones.TestBD(GetToken());
                }
                catch
                {
                    VerificarServidores = false;
                }
            }

            return VerificarServidores;
        }


        /// <summary>
        /// Every service call passes this value. It is the output of Encryptor.EncryptText on a
        /// fixed string, recomputed on each call, so all the getters send the same token.
        /// </summary>
        public static string GetToken()
        {
            return Encryptor.EncryptText("TOKEN_KEY_PLACEHOLDER");
        }

        /// <summary>
        /// Returns the inactivity shutdown time from the service, with 10 as the fallback.
        /// </summary>
        public static int ObtenerApagadoTiempoInactividad()
        {
            int TimeOut = 10;

            int WSDisponible = ObtenerWSDisponible();


            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    TimeOut = Funciones.ObtenerApagadoTiempoInactividad(GetToken());

                }
                catch { }
            }

            return TimeOut;
        }

        /// <summary>
        /// Host-specific start value for shutdown. It falls back to 19 when no server answers or
        /// the call throws.
        /// </summary>
        public static int ObtenerInicioApagado(string HostName)
        {
            int InicioApagado = 19;

            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    InicioApagado = Funciones.ObtenerInicioApagado(HostName, GetToken());
                }
                catch { }
            }

            return InicioApagado;

        }

        /// <summary>
        /// Returns a value for the given operator id from the service, or 10 on any failure.
        /// </summary>
        public static int ObtenerTiempoFinTurno(int OperadorId)
        {
            int TimeOut = 10;

            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    TimeOut = Funciones.ObtenerTiempoFinTurno(OperadorId, GetToken());
                }
                catch { }
            }
            return TimeOut;

        }

        /// <summary>
        /// Returns the service's end-of-shift check setting, or 0 when it cannot be read.
        /// </summary>
        public static int ObtenerValidarFinTurno()
        {
            int ValidarFinTurno = 0;

            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    ValidarFinTurno = Funciones.ObtenerValidarFinTurno(GetToken());
                }
                catch { }
            }
            return ValidarFinTurno;

        }

        /// <summary>
        /// The fallback date is parsed with the current culture's rules on every call, before any
        /// server is probed.
        /// </summary>
        public static DateTime ObtenerServicioCPSAFechaInicio()
        {
            DateTime dt = DateTime.Parse("2010-01-01 01:00:00");


            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    dt = Funciones.ObtenerServicioCPSAFechaInicio(GetToken());
                }
                catch { }
            }
            return dt;

        }

        /// <summary>
        /// Returns the service's flag, or false when no server answers or the call fails.
        /// </summary>
        public static Boolean ObtenerServicioCPSAValidar()
        {
            bool Validar = false;

            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    Validar = Funciones.ObtenerServicioCPSAValidar(GetToken());
                }
                catch { }
            }
            return Validar;

        }

        /// <summary>
        /// Returns the process name held by the service, or the built-in name on any failure.
        /// </summary>
        public static String ObtenerServicioCPSANombreProceso()
        {
            string Nombre = "Orbix Daemon";

            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    Nombre = Funciones.ObtenerServicioCPSANombreProceso(GetToken());
                }
                catch { }
            }
            return Nombre;

        }

        /// <summary>
        /// Falls back to the local clock, so callers cannot tell a server time from a local one
        /// when the service is unreachable.
        /// </summary>
        public static DateTime ObtenerFechaServidor()
        {
            DateTime dt = DateTime.Now;

            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    dt = Funciones.ObtenerFechaServidor(GetToken());
                }
                catch { }
            }
            return dt;

        }

        /// <summary>
        /// Returns how long the session has had no keyboard or mouse input, in minutes with a
        /// fractional part, or 0 when GetLastInputInfo fails.
        /// </summary>
        public static decimal ObtenerTiempoInactivoEscritorio()
        {
            decimal IdleTime = 0;
            LASTINPUTINFO LastUserAction = new LASTINPUTINFO();
            // Marshal.SizeOf gives 8 for this two-Int32 struct, and the API requires that size in
            // cbSize.
            LastUserAction.cbSize = Marshal.SizeOf(LastUserAction);
            if (GetLastInputInfo(ref LastUserAction))
            {
                // Example: TickCount 1,000,000 and dwTime 880,000 give 120,000 ms, then 120
                // seconds, then 2 minutes. Both values are 32-bit tick counts, so in the default
                // unchecked context the int subtraction stays correct across tick wraparound as
                // long as the idle span is under about 24.8 days.
                IdleTime = (Environment.TickCount - LastUserAction.dwTime) / ((decimal)1000) / 60;
            }
            return IdleTime;
        }

        /// <summary>
        /// Returns an IP address string from the service, defaulting to the loopback address on any
        /// failure.
        /// </summary>
        public static string ObtenerTelDatosIP()
        {
            string TelDatosIP = "127.0.0.1";

            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    TelDatosIP = Funciones.ObtenerTelDatosIP(GetToken());
                }
                catch { }
            }
            return TelDatosIP;

        }

        /// <summary>
        /// Returns a port number from the service, with 3500 as the fallback.
        /// </summary>
        public static int ObtenerTelDatosPuerto()
        {
            int TelDatosPuerto = 3500;

            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    TelDatosPuerto = Funciones.ObtenerTelDatosPuerto(GetToken());
                }
                catch { }
            }
            return TelDatosPuerto;
        }

        /// <summary>
        /// Returns an IP address from the service, or the loopback address when it cannot be read.
        /// </summary>
        public static string ObtenerTelCierreIP()
        {
            string TelCierreIP = "127.0.0.1";

            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    TelCierreIP = Funciones.ObtenerTelCierreIP(GetToken());
                }
                catch { }
            }
            return TelCierreIP;

        }

        /// <summary>
        /// Returns an IP address from the service, or the loopback address when it cannot be read.
        /// </summary>
        public static string ObtenerTelSolicitudesIP()
        {
            string TelSolicitudesIP = "127.0.0.1";

            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    TelSolicitudesIP = Funciones.ObtenerTelSolicitudesIP(GetToken());
                }
                catch { }
            }
            return TelSolicitudesIP;

        }

        /// <summary>
        /// Returns a port from the service, with 3500 as the fallback, the same default used by
        /// ObtenerTelDatosPuerto.
        /// </summary>
        public static int ObtenerTelCierrePuerto()
        {
            int TelCierrePuerto = 3500;

            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    TelCierrePuerto = Funciones.ObtenerTelCierrePuerto(GetToken());
                }
                catch { }
            }
            return TelCierrePuerto;
        }

        /// <summary>
        /// Returns the client UDP port from the service, or 2500 on any failure.
        /// </summary>
        public static int ObtenerPuertoUDPCliente()
        {
            int PuertoUDP = 2500;

            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    PuertoUDP = Funciones.ObtenerPuertoUDPCliente(GetToken());
                }
                catch { }
            }
            return PuertoUDP;
        }

        /// <summary>
        /// Returns the client port from the service, or 3536 on any failure.
        /// </summary>
        public static int ObtenerPuertoCliente()
        {
            int Puerto = 3536;

            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    Puerto = Funciones.ObtenerPuertoCliente(GetToken());
                }
                catch { }
            }
            return Puerto;
        }

        /// <summary>
        /// Returns the service port from the service, or 3537 on any failure.
        /// </summary>
        public static int ObtenerPuertoServicio()
        {
            int Puerto = 3537;

            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    Puerto = Funciones.ObtenerPuertoServicio(GetToken());
                }
                catch { }
            }
            return Puerto;
        }

        /// <summary>
        /// Host-specific setting from the service, defaulting to 0 when no server answers or the
        /// call throws.
        /// </summary>
        public static int ObtenerStartUpLogger(string Hostname)
        {
            int StartUpLogger = 0;

            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    StartUpLogger = Funciones.ObtenerStartUpLogger(Hostname, GetToken());
                }
                catch { }
            }
            return StartUpLogger;
        }

        /// <summary>
        /// Returns the per-host inactivity time before the PC is locked, falling back to 10.
        /// </summary>
        public static int ObtenerTiempoInactividadBloqueoPC(string HostName)
        {
            int TimeOut = 10;

            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    TimeOut = Funciones.ObtenerTiempoInactividadBloqueoPC(HostName, GetToken());
                }
                catch { }
            }
            return TimeOut;
        }

        public static String GetIPAddress(String mStrHost)
        {
            IPHostEntry hostEntry;
            hostEntry = Dns.GetHostEntry(mStrHost);
            String IPs = String.Empty;
            foreach (IPAddress address in hostEntry.AddressList)
            {
                if (address.AddressFamily == AddressFamily.InterNetwork)
                {

                    IPs += Environment.NewLine + address.ToString();
                }
            }
            return IPs;
        }

        /// <summary>
        /// XPath variant of the text lookup. It returns the inner markup of the first
        /// //idioma/Campo/Idioma node, or an empty string when none matches. Campo and Idioma are
        /// pasted into the XPath, so they must be valid element names. Load and XPath errors are
        /// rethrown.
        /// </summary>
        public static String ObtenerTextoIdioma_(string Archivo, string Campo, string Idioma)
        {
            string Texto = string.Empty;


            try
            {
                XmlDocument ArchivoXML = new XmlDocument();
                ArchivoXML.Load(Archivo);
                XmlNodeList textoTraducir = ArchivoXML.DocumentElement.SelectNodes("//idioma/" + Campo + "/" + Idioma);
                if (textoTraducir.Count > 0)
                {
                    // InnerXml keeps any child markup and returns characters such as '&' in
                    // escaped form, unlike the text-only result of ObtenerTextoIdioma.
                    Texto = textoTraducir.Item(0).InnerXml;
                }
                textoTraducir = null;

            }

            catch (Exception ex)
            {
                throw ex;
            }

            return Texto;
        }

        /// <summary>
        /// Streaming text lookup used for the login messages. It returns the text of the first
        /// Idioma element under the first element named Campo anywhere in the file. The reader is
        /// disposed even when a read throws, and exceptions reach the caller.
        /// </summary>
        public static String ObtenerTextoIdioma(string Archivo, string Campo, string Idioma)
        {
            string result = string.Empty;
            using (XmlReader reader = XmlReader.Create(Archivo))
            {
                // If Campo does not occur, the reader ends at end of file and the following read
                // throws. The same happens if no Idioma descendant exists, because the reader is
                // then not left on an Idioma start tag.
                reader.ReadToFollowing(Campo);
                reader.ReadToDescendant(Idioma);
                // This reads text content only. An Idioma element that contains child elements
                // makes it throw instead of returning markup.
                result = reader.ReadElementContentAsString();
            }

            return result;
        }


        /// <summary>
        /// Rewrites a coded login result in place into localized text from the language file. The
        /// codes are pipe-separated: the prefix selects the resource key and later fields fill its
        /// placeholders. An unrecognized prefix leaves mensaje unchanged. Including the pipe in
        /// each prefix keeps "EL01|" and "EL10|" from matching each other.
        /// </summary>
        public static void InterpretarMensajesLoginLogger(string archivo, string idioma, ref string mensaje)
        {
            if (mensaje.StartsWith("EL01|"))
            {
                // Fields 1 to 3 fill placeholders {0} to {2}. Example: "EL01|ana|3|10:00" formats
                // the mUsuarioBloqueado template with "ana", "3" and "10:00". A message with fewer
                // than four fields throws IndexOutOfRangeException to the caller.
                mensaje = String.Format(ObtenerTextoIdioma(archivo, "mUsuarioBloqueado", idioma), mensaje.Split('|')[1], mensaje.Split('|')[2], mensaje.Split('|')[3]);
            }
            else if (mensaje.StartsWith("EL02|"))
            {
                mensaje = ObtenerTextoIdioma(archivo, "mErrorCapa1", idioma);
            }
            else if (mensaje.StartsWith("EL03|"))
            {
                mensaje = ObtenerTextoIdioma(archivo, "mErrorCapa2", idioma);
            }
            else if (mensaje.StartsWith("EL04|"))
            {
                // Only field 1 is used here, so "EL04|x" is enough, but "EL04|" followed by
                // nothing would still pass an empty string as {0}.
                mensaje = String.Format(ObtenerTextoIdioma(archivo, "mErrorRRHH", idioma), mensaje.Split('|')[1]);
            }
            else if (mensaje.StartsWith("EL05|"))
            {
                mensaje = ObtenerTextoIdioma(archivo, "mFueraTurno", idioma);
            }
            else if (mensaje.StartsWith("EL06|"))
            {
                mensaje = ObtenerTextoIdioma(archivo, "mMarcoSalida", idioma);
            }
            else if (mensaje.StartsWith("EL07|"))
            {
                mensaje = ObtenerTextoIdioma(archivo, "mClaveIncorrecta", idioma);
            }
            else if (mensaje.StartsWith("EL08|"))
            {
                mensaje = ObtenerTextoIdioma(archivo, "mUsuarioInactivo", idioma);
            }
            else if (mensaje.StartsWith("EL09|"))
            {
                mensaje = ObtenerTextoIdioma(archivo, "mUsuarioNoExiste", idioma);
            }
            else if (mensaje.StartsWith("EL10|"))
            {
                // The subcode after the pipe picks one of three texts. Any other subcode, or a
                // missing one that makes Split throw, leaves mensaje as the raw code or raises to
                // the caller.
                switch (mensaje.Split('|')[1])
                {
                    case "1":
                        mensaje = ObtenerTextoIdioma(archivo, "mErrorGAP1", idioma);
                        break;
                    case "2":
                        mensaje = ObtenerTextoIdioma(archivo, "mErrorGAP2", idioma);
                        break;
                    case "3":
                        mensaje = ObtenerTextoIdioma(archivo, "mErrorGAP3", idioma);
                        break;
                }
            }
            else if (mensaje.StartsWith("EL11|"))
            {
                mensaje = ObtenerTextoIdioma(archivo, "mErrorIngreso", idioma);
            }

        }

        /// <summary>
        /// Closes the previous session's records and processes. Every file in the login folder
        /// without the "T%" prefix is read as a CampanasUso, stamped with the current time in Fin,
        /// rewritten and renamed with "T%" in front, which marks it as already closed for later
        /// runs. Files that do not deserialize are deleted. The three try blocks are independent,
        /// so a failure in the file pass still lets the process kills run.
        /// </summary>
        public static void CerrarAplicacionesSesionAnterior()
        {
            // The folder path is the system drive followed by the RutaArchivosLogin setting, so
            // that setting must start with a backslash.
            string ArchivoLogin = System.Environment.GetEnvironmentVariable("SystemDrive")
                                    + ConfigurationManager.AppSettings["RutaArchivosLogin"];
            try
            {

                if (!Directory.Exists(ArchivoLogin))
                {
                    Directory.CreateDirectory(ArchivoLogin);
                }

                foreach (string Archivo in System.IO.Directory.GetFiles(ArchivoLogin))
                {
                    FileInfo fi = new FileInfo(Archivo);
                    // The "T%" prefix is the closed marker: files already renamed by an earlier
                    // run are skipped, which makes repeated calls idempotent for those files.
                    if (fi.Name.Substring(0, 2) != "T%")
                    {
                        if (File.Exists(Archivo))
                        {
                            CampanasUso oProcess = new CampanasUso();
                            XmlSerializer oSerializador = new XmlSerializer(oProcess.GetType());

                            StreamReader oFile = File.OpenText(Archivo);
                            try
                            {
                                oProcess = (CampanasUso)oSerializador.Deserialize(oFile);
                            }
                            catch
                            {
                                oFile.Close();
                                fi.Delete();
                                continue;
                            }
                            // The reader must be closed before the same path is reopened for
                            // writing. Otherwise the StreamWriter would fail on the shared file.
                            oFile.Close();
                            oFile.Dispose();
                            oFile = null;


                            oProcess.Fin = DateTime.Now;
                            // Passing false overwrites the file, so the rewritten XML replaces the
                            // old content rather than being appended to it.
                            StreamWriter oFileWrite = new StreamWriter(Archivo, false);
                            oSerializador.Serialize(oFileWrite, oProcess);
                            oFileWrite.Close();
                            oFileWrite.Dispose();
                            oFileWrite = null;

                            // Example: a file named "abc.xml" is renamed to "T%abc.xml" in the
                            // same folder once Fin has been written.
                            File.Move(Archivo, Archivo.Replace(fi.Name, "T%" + fi.Name));

                        }
                    }
                    fi = null;
                }
            }
            catch (Exception ex)
            {
                GuardarError(ex);
            }
            try
            {

                // Only the first process found with this name is killed. Other instances keep
                // running.
                if (Process.GetProcessesByName("LoggerAnimo").Length > 0)
                {
                    Process.GetProcessesByName("LoggerAnimo")[0].Kill();
                }
            }
            catch (Exception ex)
            {
                GuardarError(ex);
            }
            try
            {
                if (Process.GetProcessesByName("LoggerPad").Length > 0)
                {
                    Process.GetProcessesByName("LoggerPad")[0].Kill();
                }
            }
            catch (Exception ex)
            {
                GuardarError(ex);
            }

        }

        /// <summary>
        /// Returns the 32-bit Program Files folder. A 64-bit process (pointer size 8) or a 32-bit
        /// process on a 64-bit OS, where WOW64 sets PROCESSOR_ARCHITEW6432, reads
        /// ProgramFiles(x86). Otherwise, on a 32-bit OS, it reads ProgramFiles.
        /// </summary>
        public static string ProgramFilesx86()
        {
            if (8 == IntPtr.Size
                || (!String.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432"))))
            {
                return Environment.GetEnvironmentVariable("ProgramFiles(x86)");
            }

            return Environment.GetEnvironmentVariable("ProgramFiles");
        }

        /// <summary>
        /// Appends a timestamped line to %SystemDrive%\MAPCampanas\Telefonia.log only when the
        /// LogDetallado setting is exactly "1". Each entry starts with a newline, so the file
        /// begins with an empty line. Write failures go to GuardarError.
        /// </summary>
        public void RegistrarLogTelefonia(string log)
        {
            try
            {
                lock (this)
                {
                    if (ConfigurationManager.AppSettings["LogDetallado"] == "1")
                    {
                        System.IO.File.AppendAllText(Environment.GetEnvironmentVariable("SystemDrive")
                                                        + "\\MAPCampanas\\Telefonia.log"
                                                        , Environment.NewLine + DateTime.Now + " - " + log);
                    }
                }
            }
            catch (Exception ex)
            {
                GuardarError(ex);
            }
        }

        /// <summary>
        /// Forwards a message and its nullable targeting filters to the service for delivery. The
        /// 120-second timeout is far longer than the getters use, and any failure is silently
        /// dropped.
        /// </summary>
        public void EnviarMensajeLogger(int? localId, int? plataformaId, int? JefaturaId, int? caCodigo, int? empresaCodigo, int? CargoCodigo, int? GrupoCodigo, string TipoMensaje, string Titulo, string Mensaje, string TimeOut, String hostName, int? operadorId)
        {
            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    Funciones.Timeout = 120000;
                    Funciones.EnviarMensajeLogger(localId, plataformaId, JefaturaId, caCodigo, empresaCodigo, CargoCodigo, GrupoCodigo, TipoMensaje, Titulo, Mensaje, TimeOut, hostName, operadorId, GetToken());
                }
                catch { }
            }
        }

        /// <summary>
        /// Returns the Pais app setting. The AppSettings indexer returns null for a missing key, so
        /// the "51" default is kept only when reading the configuration throws.
        /// </summary>
        public static string ObtenerPais()
        {
            string Paises = "51";
            try
            {
                Paises = System.Configuration.ConfigurationManager.AppSettings["Pais"];
            }
            catch
            {

            }
            return Paises;
        }

        /// <summary>
        /// Returns a process name from the service, or the built-in default on any failure.
        /// </summary>
        public static String ObtenerProcesoIntegrador()
        {
            string Nombre = "Integrador";

            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    Nombre = Funciones.ObtenerProcesoIntegrador(GetToken());
                }
                catch { }
            }
            return Nombre;
        }

        /// <summary>
        /// Same lookup pattern for a second process name, with its own built-in default.
        /// </summary>
        public static String ObtenerProcesoIntegrador_CTI()
        {
            string Nombre = "CTI_Selsaza";

            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    Nombre = Funciones.ObtenerProcesoIntegrador_CTI(GetToken());
                }
                catch { }
            }
            return Nombre;
        }

        /// <summary>
        /// The service returns this port as a string. A non-numeric or null value makes int.Parse
        /// throw, which the catch absorbs, so 3536 is kept.
        /// </summary>
        public static int ObtenerPuertoSocketEnvio()
        {
            int Puerto = 3536;

            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    Puerto = int.Parse(Funciones.ObtenerPuertoSocketEnvio(GetToken()));
                }
                catch { }
            }
            return Puerto;
        }

        /// <summary>
        /// Same string-to-int pattern as above, with 3537 as the fallback.
        /// </summary>
        public static int ObtenerPuertoSocketRecepcionLogger()
        {
            int Puerto = 3537;

            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    Puerto = int.Parse(Funciones.ObtenerPuertoSocketRecepcionLogger(GetToken()));
                }
                catch { }
            }
            return Puerto;
        }

        /// <summary>
        /// Same string-to-int pattern, with 3538 as the fallback.
        /// </summary>
        public static int ObtenerPuertoSocketRecepcionServicio()
        {
            int Puerto = 3538;

            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    Puerto = int.Parse(Funciones.PuertoSocketRecepcionServicio(GetToken()));
                }
                catch { }
            }
            return Puerto;
        }

        /// <summary>
        /// Logs the restart and then launches a restart executable under the Program Files folder.
        /// Only the logging is guarded, so a missing executable makes Process.Start throw to the
        /// caller.
        /// </summary>
        public void ReiniciarPC()
        {
            try
            {
                RegistrarLogTelefonia("LoggerClientFacade.Funciones| ReiniciarPC() | ["
                                    + DateTime.Now.ToString()
                                    + "] Reiniciando PC "
                                    + System.Environment.NewLine);
            }
            catch
            {

            }
            // In a 32-bit process on a 64-bit OS, SpecialFolder.ProgramFiles resolves to the x86
            // folder, so the path depends on the process bitness.
            Process.Start(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles)
                    + "\\Selsaza\\Reinicio\\ReinicioPC.exe");
        }

        /// <summary>
        /// The only state shared between SocketListen and SocketListenCallback. "[error]" means no
        /// reply has arrived yet, and any other value is the reply text. It is static and not
        /// synchronized, so overlapping SocketListen calls share and overwrite one value.
        /// </summary>
        public static string RespuestaSocket = "[error]";

        /// <summary>
        /// Waits for one reply on a loopback port. It starts a listener, accepts a single
        /// connection asynchronously and polls RespuestaSocket once per second for up to TimeOut
        /// iterations, then stops the listener. Example: TimeOut 30 waits about 30 seconds at most.
        /// It returns the reply, or "[error]" on timeout or failure.
        /// </summary>
        public static string SocketListen(int Puerto, int TimeOut)
        {
            try
            {
                try
                {
                    new LoggerClientFacade.Funciones().RegistrarLogTelefonia("LoggerClientFacade.Funciones| 'SocketListen' | Esperando respuesta de puerto: "
                                                        + Puerto + ", timeOut: "
                                                        + TimeOut);
                }
                catch
                {

                }
                TcpListener listen = new TcpListener(IPAddress.Parse("127.0.0.1"), Puerto);
                listen.Start();
                // The reset comes after Start and before the accept is queued, so a reply left
                // over from an earlier call cannot end this wait early.
                RespuestaSocket = "[error]";


                // Only one accept is queued. A second client connecting in the same window is
                // never read.
                listen.BeginAcceptTcpClient(new AsyncCallback(SocketListenCallback), listen);

                for (int i = 0; i < TimeOut; i++)
                {
                    // Checking before sleeping means a reply that arrives quickly ends the wait
                    // within about one second.
                    if (RespuestaSocket != "[error]")
                    {
                        break;
                    }
                    Thread.Sleep(1000);
                }
                // Stopping the listener while the accept is still pending makes EndAcceptTcpClient
                // throw inside the callback, where the exception is swallowed.
                listen.Stop();
            }
            catch (Exception ex)
            {
                try
                {
                    new LoggerClientFacade.Funciones().RegistrarLogTelefonia("LoggerClientFacade.Funciones| 'SocketListen' |Error en respuesta: " + ex.ToString());
                }
                catch
                {

                }
                GuardarError(ex);
            }
            try
            {
                new LoggerClientFacade.Funciones().RegistrarLogTelefonia("LoggerClientFacade.Funciones| 'SocketListen' | Respuesta recibida: " + RespuestaSocket);
            }
            catch
            {

            }
            

            return RespuestaSocket;
        }

        /// <summary>
        /// Runs on a thread-pool thread when a client connects. Only the first 256 bytes of a
        /// single Read are kept. A client that closes without sending anything, or any failure,
        /// which is swallowed, leaves RespuestaSocket at "[error]" so the caller times out.
        /// </summary>
        static void SocketListenCallback(IAsyncResult ar)
        {
            try
            {
                TcpListener tcpListener = (TcpListener)ar.AsyncState;

                using (TcpClient tcpClient = tcpListener.EndAcceptTcpClient(ar))
                {
                    NetworkStream networkStream = tcpClient.GetStream();

                    byte[] bytes = new byte[256];
                    int bytesLeidos = networkStream.Read(bytes, 0, bytes.Length);
                    if (bytesLeidos > 0)
                    {
                        // ASCII decoding turns any byte above 127 into '?', so replies are
                        // expected to be plain ASCII.
                        RespuestaSocket = System.Text.Encoding.ASCII.GetString(bytes, 0, bytesLeidos);
                    }
                    tcpClient.Close();
                }
            }
            catch
            {

            }
        }

        public static bool SocketSend(string Mensaje, int Puerto)
        {
            bool RespuestaEnvio = false;
            try
            {
                using (TcpClient tcpClient = new TcpClient())
                {
                    tcpClient.Connect("127.0.0.1", Puerto);

                    NetworkStream ns = tcpClient.GetStream();

                    if (ns.CanWrite)
                    {
                        Byte[] arrBytesEnviar = Encoding.ASCII.GetBytes(Mensaje);
                        ns.Write(arrBytesEnviar, 0, arrBytesEnviar.Length);

                        tcpClient.Close();
                        ns.Close();

                        RespuestaEnvio = true;
                    }
                    else
                    {
                        GuardarError(new ApplicationException("cannot write data from this stream"));

                        tcpClient.Close();
                        RespuestaEnvio = false;
                    }
                }
            }
            catch (SocketException SE)
            {
                RespuestaEnvio = false;
                GuardarError(SE);
            }
            catch (Exception ex)
            {
                RespuestaEnvio = false;
                GuardarError(ex);
            }
            return RespuestaEnvio;
        }


        /// <summary>
        /// Returns a port from the service, with 8050 as the fallback.
        /// </summary>
        public static int ObtenerPuertoTelIntegrador()
        {
            int PuertoTelIntegrador = 8050;

            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    PuertoTelIntegrador = Funciones.ObtenerPuertoTelIntegrador(GetToken());
                }
                catch { }
            }
            return PuertoTelIntegrador;
        }

        /// <summary>
        /// Returns a port from the service, with 8070 as the fallback.
        /// </summary>
        public static int ObtenerPuertoTelLogger()
        {
            int PuertoTelLogger = 8070;

            int WSDisponible = ObtenerWSDisponible();
            if (WSDisponible != -1)
            {
                try
                {
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(WSDisponible);
                    PuertoTelLogger = Funciones.ObtenerPuertoTelLogger(GetToken());
                }
                catch { }
            }
            return PuertoTelLogger;
        }

        /// <summary>
        /// Writes the server-address XML file that ObtenerWebService reads, at the 32-bit Program
        /// Files folder plus the RutaWebServices setting, replacing any existing file. Hosts come
        /// from the service as "s1|s2|s3". If the service call fails or returns nothing, one host
        /// taken from the WebServiceBase setting is used for all three servers.
        /// </summary>
        public void GenerarWebServices(string Hostname)
        {
            try
            {
                string ws = string.Empty;
                try
                {
                    // The proxy is built with index 0, unlike the probed indexes 1 to 3 elsewhere.
                    // A failure here is only logged, so generation continues with the configured
                    // fallback.
                    LoggerWSE4.Funciones.Funciones Funciones = new LoggerWSE4.Funciones.Funciones(0);
                    ws = Funciones.ObtenerServidoresWeb(Hostname, GetToken());
                }
                catch (Exception ex)
                {
                    GuardarError(ex);
                }

                string S1 = string.Empty;
                string S2 = string.Empty;
                string S3 = string.Empty;

                if (string.IsNullOrEmpty(ws))
                {
                    string ReplaceWS = ConfigurationManager.AppSettings["WebServiceBase"].Replace("http://", "")
                                                    .Replace("/Funciones.asmx", "");
                    S1 = ReplaceWS;
                    S2 = ReplaceWS;
                    S3 = ReplaceWS;
                }
                else
                {
                    // The service answer must have at least three pipe-separated fields. Fewer
                    // raise IndexOutOfRangeException, which is rethrown, and the file is not
                    // written.
                    S1 = ws.Split('|')[0];
                    S2 = ws.Split('|')[1];
                    S3 = ws.Split('|')[2];
                }

                // Each server element lists the same six endpoints under fixed tag names, which
                // are the Servicio names ObtenerWebService looks up.
                var sb = new System.Text.StringBuilder();
                sb.AppendLine("<?xml version='1.0' encoding='utf-8' ?>");
                sb.AppendLine("<WebServers>");
                sb.AppendLine("  <WebServer1>");
                sb.AppendLine("    <Funciones>http://" + S1 + "/Funciones.asmx</Funciones>");
                sb.AppendLine("    <Aplicaciones>http://" + S1 + "/Aplicaciones.asmx</Aplicaciones>");
                sb.AppendLine("    <Logger>http://" + S1 + "/Logger.asmx</Logger>");
                sb.AppendLine("    <Equipo>http://" + S1 + "/Equipo.asmx</Equipo>");
                sb.AppendLine("    <LoggerUpdater>http://" + S1 + "/LoggerUpdater.asmx</LoggerUpdater>");
                sb.AppendLine("    <Sonrisometro>http://" + S1 + "/Sonrisometro.asmx</Sonrisometro>");
                sb.AppendLine("  </WebServer1>");

                sb.AppendLine("  <WebServer2>");
                sb.AppendLine("    <Funciones>http://" + S2 + "/Funciones.asmx</Funciones>");
                sb.AppendLine("    <Aplicaciones>http://" + S2 + "/Aplicaciones.asmx</Aplicaciones>");
                sb.AppendLine("    <Logger>http://" + S2 + "/Logger.asmx</Logger>");
                sb.AppendLine("    <Equipo>http://" + S2 + "/Equipo.asmx</Equipo>");
                sb.AppendLine("    <LoggerUpdater>http://" + S2 + "/LoggerUpdater.asmx</LoggerUpdater>");
                sb.AppendLine("    <Sonrisometro>http://" + S2 + "/Sonrisometro.asmx</Sonrisometro>");
                sb.AppendLine("  </WebServer2>");

                sb.AppendLine("  <WebServer3>");
                sb.AppendLine("    <Funciones>http://" + S3 + "/Funciones.asmx</Funciones>");
                sb.AppendLine("    <Aplicaciones>http://" + S3 + "/Aplicaciones.asmx</Aplicaciones>");
                sb.AppendLine("    <Logger>http://" + S3 + "/Logger.asmx</Logger>");
                sb.AppendLine("    <Equipo>http://" + S3 + "/Equipo.asmx</Equipo>");
                sb.AppendLine("    <LoggerUpdater>http://" + S3 + "/LoggerUpdater.asmx</LoggerUpdater>");
                sb.AppendLine("    <Sonrisometro>http://" + S3 + "/Sonrisometro.asmx</Sonrisometro>");
                sb.AppendLine("  </WebServer3>");

                sb.AppendLine("</WebServers>");

                System.IO.File.WriteAllText(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFilesX86)
                                            + ConfigurationManager.AppSettings["RutaWebServices"]
                                            , sb.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public static string ObtenerWebService(string ServidorId, string Servicio)
        {
            string _path = System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86)
                            + ConfigurationManager.AppSettings["RutaWebServices"];

            XmlDocument ArchivoXML = new XmlDocument();
            ArchivoXML.Load(_path);
            XmlNodeList nodoServicio = ArchivoXML.DocumentElement.SelectNodes("//WebServers/WebServer" + ServidorId + "/" + Servicio);
            if (nodoServicio.Count > 0)
            {
                return nodoServicio.Item(0).InnerXml;
            }

            return String.Empty;
        }

        /// <summary>
        /// Returns false when MAPCampanasService is not installed or is Stopped. Any other status,
        /// including pending or paused states, counts as valid. An exception while checking is
        /// logged and the method returns true.
        /// </summary>
        public static bool ValidarServicio()
        {
            try
            {
                //buscando el servicio
                bool Existe = false;

                ServiceController[] services = ServiceController.GetServices();

                foreach (ServiceController service in services)
                {
                    if (service.ServiceName == "MAPCampanasService")
                    {
                        Existe = true;
                    }
                }

                if (!Existe)
                {
                    return false;
                }
                else
                {
                    // The constructor only binds the name, and reading Status queries the service
                    // manager at that moment.
                    ServiceController myService = new ServiceController("MAPCampanasService");
                    if (myService.Status == ServiceControllerStatus.Stopped)
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Funciones.GuardarError(ex);
            }
            return true;
        }

        /// <summary>
        /// Returns false only when the generated server-address file is missing. A failure while
        /// checking is logged and treated as success.
        /// </summary>
        public static bool ValidarAutoconfiguracion()
        {
            try
            {

                if (!System.IO.File.Exists(System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + ConfigurationManager.AppSettings["RutaWebServices"]))
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Funciones.GuardarError(ex);
            }
            return true;
        }

        /// <summary>
        /// Stricter than ValidarServicio: LoggerUpdater must be installed and exactly Running, so
        /// pending or paused states return false. Errors are logged and yield true.
        /// </summary>
        public static bool ValidarLoggerUpdater()
        {
            try
            {
                //buscando el servicio
                bool Existe = false;
                ServiceController[] services = ServiceController.GetServices();
                foreach (ServiceController service in services)
                {
                    if (service.ServiceName == "LoggerUpdater")
                    {
                        Existe = true;
                    }
                }
                if (!Existe)
                {
                    return false;
                }
                else
                {
                    ServiceController myService = new ServiceController("LoggerUpdater");
                    if (myService.Status != ServiceControllerStatus.Running)
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Funciones.GuardarError(ex);
            }
            return true;
        }

        /// <summary>
        /// Maps Environment.OSVersion to a display name using the platform, major and minor
        /// numbers. Any combination not listed, including every major version above 6, returns
        /// "UNKNOWN".
        /// </summary>
        public static string GetOSName()
        {
            OperatingSystem os = Environment.OSVersion;
            string OSName = "UNKNOWN";
            switch (os.Platform)
            {
                // This branch covers the Win32Windows platform, where the minor version picks the
                // name.
                case PlatformID.Win32Windows:
                    {
                        switch (os.Version.Minor)
                        {
                            case 0:
                                {
                                    OSName = "Windows 95";
                                    break;
                                }
                            case 10:
                                {
                                    if (os.Version.Revision.ToString() == "2222A")
                                    {
                                        OSName = "Windows 98 Second Edition";
                                    }
                                    else
                                    {
                                        OSName = "Windows 98";
                                    }
                                    break;
                                }
                            case 90:
                                {
                                    OSName = "Windows Me";
                                    break;
                                }
                        }
                        break;
                    }
                // This branch covers the NT platform: the major version picks the family and the
                // minor version the name within it.
                case PlatformID.Win32NT:
                    {
                        switch (os.Version.Major)
                        {
                            case 3:
                                {
                                    OSName = "Windows NT 3.51";
                                    break;
                                }
                            case 4:
                                {
                                    OSName = "Windows NT 4.0";
                                    break;
                                }
                            case 5:
                                {
                                    if (os.Version.Minor == 0)
                                    {
                                        OSName = "Windows 2000";
                                    }
                                    else if (os.Version.Minor == 1)
                                    {
                                        OSName = "Windows XP";
                                    }
                                    else if (os.Version.Minor == 2)
                                    {
                                        OSName = "Windows Server 2003";
                                    }
                                    break;
                                }
                            case 6:
                                {
                                    if (os.Version.Minor == 0)
                                    {
                                        OSName = "Windows Vista";
                                    }
                                    else if (os.Version.Minor == 1)
                                    {
                                        OSName = "Windows 2008";
                                    }
                                    else if (os.Version.Minor == 2)
                                    {
                                        OSName = "Windows 7";
                                    }
                                    break;
                                }
                        }
                        break;
                    }
            }
            return OSName;
        }

        /// <summary>
        /// Fixed answer: this method returns true on every call.
        /// </summary>
        public static bool LoggerPublico()
        {
            return true;
        }

        /// <summary>
        /// True when this machine's module code, looked up by host name, starts with the prefix the
        /// code pairs with the configured country code. An unknown country code, a missing module
        /// record or an empty code gives false. Exceptions from the lookup are not caught.
        /// </summary>
        public static bool LoggerPublicoSelsaza()
        {
            bool LoggerPublicoSelsaza = false;
            AgenteEntidades.EquipoInfo Equipo = new EquipoBO().ObtenerModulo(Dns.GetHostName());

            if (Equipo != null && !string.IsNullOrEmpty(Equipo.CodigoModulo))
            {
                // ObtenerPais may return null when the setting is missing. A switch on a null
                // string matches no case, so the result stays false.
                switch (ObtenerPais())
                {
                    case "56":
                        if (Equipo.CodigoModulo.StartsWith("40-01"))
                        {
                            LoggerPublicoSelsaza = true;
                        }
                        break;
                    case "51":
                        if (Equipo.CodigoModulo.StartsWith("32-01"))
                        {
                            LoggerPublicoSelsaza = true;
                        }
                        break;
                    case "54":
                        if (Equipo.CodigoModulo.StartsWith("14-01"))
                        {
                            LoggerPublicoSelsaza = true;
                        }
                        break;
                    case "57":
                        if (Equipo.CodigoModulo.StartsWith("37-01"))
                        {
                            LoggerPublicoSelsaza = true;
                        }
                        break;
                }
            }

            return LoggerPublicoSelsaza;
        }
    }
}
