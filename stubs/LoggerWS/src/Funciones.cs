// Stand-in for the back-end Funciones web service.
using System;
using System.Configuration;
using System.Linq;
using System.Web.Services;
using DraveNix;

namespace LoggerWS
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class Funciones : WebService
    {
        /// <summary>A setting of Web.config; "name:key" (a host or an operator) wins over "name".</summary>
        private static string Ajuste(string nombre, object clave = null)
        {
            return ConfigurationManager.AppSettings[nombre + ":" + clave] ?? ConfigurationManager.AppSettings[nombre];
        }

        private static int Entero(string nombre, object clave = null)
        {
            return int.Parse(Ajuste(nombre, clave));
        }

        [WebMethod]
        public void TestWS(string token)
        {
        }

        /// <summary>Whether the seed data loaded.</summary>
        [WebMethod]
        public bool TestBD(string token)
        {
            try
            {
                return Almacen.Datos != null;
            }
            catch
            {
                return false;
            }
        }

        [WebMethod]
        public void GuardarError(string source, string message, string stackTrace, string hostName, string innerException, string token)
        {
            Almacen.Registrar("Error", hostName, source, message, innerException, stackTrace);
        }

        [WebMethod]
        public void GuardarVersion(string tipoAgente, string versionAgente, string hostName, string sistemaOperativo, string token)
        {
            Almacen.Registrar("Version", hostName, tipoAgente, versionAgente, sistemaOperativo);
        }

        /// <summary>
        /// A message for each operator that matches the filters given (platform, company, job and
        /// operator; the seed carries no site, management, area or group, so those filters pass).
        /// </summary>
        [WebMethod]
        public void EnviarMensajeLogger(int? localId, int? plataformaId, int? jefaturaId, int? caCodigo, int? empresaCodigo, int? cargoCodigo, int? grupoCodigo, string tipoMensaje, string titulo, string mensaje, string timeOut, string hostName, int? operadorId, string token)
        {
            lock (Almacen.Datos)
            {
                foreach (FichaOperador ficha in Almacen.Datos.Operadores.Where(f =>
                    (plataformaId == null || f.Datos.Plataforma == plataformaId) && (empresaCodigo == null || f.Datos.Empresa == empresaCodigo)
                    && (cargoCodigo == null || f.Datos.CargoCodigo == cargoCodigo) && (operadorId == null || f.Datos.OperadorId == operadorId)))
                {
                    ficha.Mensajes.Add(new Mensajeria
                    {
                        MensajeId = Almacen.Datos.Operadores.Sum(f => f.Mensajes.Count) + 1,
                        Titulo = titulo,
                        Mensaje = mensaje,
                        Detalles = tipoMensaje,
                        Leido = "0",
                        FechaRegistro = DateTime.Now
                    });
                }
            }
        }

        /// <summary>"host1|host2|host3", the servers GenerarWebServices writes for that host.</summary>
        [WebMethod]
        public string ObtenerServidoresWeb(string hostName, string token) { return Ajuste("ServidoresWeb", hostName); }

        [WebMethod]
        public string ObtenerTextoLogin(string token) { return Ajuste("TextoLogin"); }

        [WebMethod]
        public int ObtenerMostrarCerrarAsistencia(string token) { return Entero("MostrarCerrarAsistencia"); }

        [WebMethod]
        public int ObtenerMinutosLogOut(string token) { return Entero("MinutosLogOut"); }

        [WebMethod]
        public int ObtenerArea103(string token) { return Entero("Area103"); }

        [WebMethod]
        public int ObtenerTimeOut(string hostName, string token) { return Entero("TimeOut", hostName); }

        [WebMethod]
        public int ObtenerTimeOutAlert(string token) { return Entero("TimeOutAlert"); }

        [WebMethod]
        public int ObteneraAuditarXMLAbiertosTimer(string token) { return Entero("AuditarXMLAbiertosTimer"); }

        [WebMethod]
        public int ObtenerApagadoTiempoInactividad(string token) { return Entero("ApagadoTiempoInactividad"); }

        [WebMethod]
        public int ObtenerInicioApagado(string hostName, string token) { return Entero("InicioApagado", hostName); }

        [WebMethod]
        public int ObtenerTiempoFinTurno(int operadorId, string token) { return Entero("TiempoFinTurno", operadorId); }

        [WebMethod]
        public int ObtenerValidarFinTurno(string token) { return Entero("ValidarFinTurno"); }

        [WebMethod]
        public DateTime ObtenerServicioCPSAFechaInicio(string token) { return DateTime.Parse(Ajuste("ServicioCPSAFechaInicio")); }

        [WebMethod]
        public bool ObtenerServicioCPSAValidar(string token) { return bool.Parse(Ajuste("ServicioCPSAValidar")); }

        [WebMethod]
        public string ObtenerServicioCPSANombreProceso(string token) { return Ajuste("ServicioCPSANombreProceso"); }

        [WebMethod]
        public DateTime ObtenerFechaServidor(string token) { return DateTime.Now; }

        [WebMethod]
        public string ObtenerTelDatosIP(string token) { return Ajuste("TelDatosIP"); }

        [WebMethod]
        public int ObtenerTelDatosPuerto(string token) { return Entero("TelDatosPuerto"); }

        [WebMethod]
        public string ObtenerTelCierreIP(string token) { return Ajuste("TelCierreIP"); }

        [WebMethod]
        public string ObtenerTelSolicitudesIP(string token) { return Ajuste("TelSolicitudesIP"); }

        [WebMethod]
        public int ObtenerTelCierrePuerto(string token) { return Entero("TelCierrePuerto"); }

        [WebMethod]
        public int ObtenerPuertoUDPCliente(string token) { return Entero("PuertoUDPCliente"); }

        [WebMethod]
        public int ObtenerPuertoCliente(string token) { return Entero("PuertoCliente"); }

        [WebMethod]
        public int ObtenerPuertoServicio(string token) { return Entero("PuertoServicio"); }

        [WebMethod]
        public int ObtenerStartUpLogger(string hostName, string token) { return Entero("StartUpLogger", hostName); }

        [WebMethod]
        public int ObtenerTiempoInactividadBloqueoPC(string hostName, string token) { return Entero("TiempoInactividadBloqueoPC", hostName); }

        [WebMethod]
        public string ObtenerProcesoIntegrador(string token) { return Ajuste("ProcesoIntegrador"); }

        [WebMethod]
        public string ObtenerProcesoIntegrador_CTI(string token) { return Ajuste("ProcesoIntegrador_CTI"); }

        [WebMethod]
        public string ObtenerPuertoSocketEnvio(string token) { return Ajuste("PuertoSocketEnvio"); }

        [WebMethod]
        public string ObtenerPuertoSocketRecepcionLogger(string token) { return Ajuste("PuertoSocketRecepcionLogger"); }

        [WebMethod]
        public string PuertoSocketRecepcionServicio(string token) { return Ajuste("PuertoSocketRecepcionServicio"); }

        [WebMethod]
        public int ObtenerPuertoTelIntegrador(string token) { return Entero("PuertoTelIntegrador"); }

        [WebMethod]
        public int ObtenerPuertoTelLogger(string token) { return Entero("PuertoTelLogger"); }
    }
}
