/*
 * Client proxy for the Funciones service. Each method sends one synchronous SOAP request through
 * Invoke and casts element 0 of the returned array to its own return type; void methods read
 * nothing back. The constructor's server number chooses the endpoint in ServicioWeb: 0 takes the
 * WebServiceBase setting, and any other number is looked up with ObtenerWebService. The token is
 * always the last argument. A SOAP fault or a transport failure is thrown to the caller, since
 * nothing here catches it.
 */
using System;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace LoggerClientFacade.LoggerWSE4.Funciones
{
    /// <summary>
    /// Client proxy of the Funciones web service.
    /// </summary>
    [WebServiceBinding(Namespace = "http://tempuri.org/")]
    public class Funciones : ServicioWeb
    {
        /// <summary>
        /// The service name goes to ObtenerWebService together with the server number to build the
        /// URL; for server 0 it is not used.
        /// </summary>
        public Funciones(int servidorId) : base(servidorId, "Funciones") { }

        /// <summary>
        /// Returns nothing, so coming back without an exception is the only sign that the service
        /// answered.
        /// </summary>
        [SoapDocumentMethod]
        public void TestWS(string token) { Invoke("TestWS", new object[] { token }); }

        [SoapDocumentMethod]
        public bool TestBD(string token) { return (bool)Invoke("TestBD", new object[] { token })[0]; }

        [SoapDocumentMethod]
        public void GuardarError(string source, string message, string stackTrace, string hostName, string innerException, string token)
        {
            // The strings must keep the parameter order, because SoapHttpClientProtocol maps the
            // array positionally onto this method's parameters when it builds the request.
            Invoke("GuardarError", new object[] { source, message, stackTrace, hostName, innerException, token });
        }

        [SoapDocumentMethod]
        public void GuardarVersion(string tipoAgente, string versionAgente, string hostName, string sistemaOperativo, string token)
        {
            Invoke("GuardarVersion", new object[] { tipoAgente, versionAgente, hostName, sistemaOperativo, token });
        }

        [SoapDocumentMethod]
        public void EnviarMensajeLogger(int? localId, int? plataformaId, int? jefaturaId, int? caCodigo, int? empresaCodigo, int? cargoCodigo, int? grupoCodigo, string tipoMensaje, string titulo, string mensaje, string timeOut, string hostName, int? operadorId, string token)
        {
            // Each int? is boxed as it is, so a null travels as null rather than 0, and all
            // fourteen values keep the parameter order. timeOut is a string here, while
            // ObtenerTimeOut returns an int.
            Invoke("EnviarMensajeLogger", new object[] { localId, plataformaId, jefaturaId, caCodigo, empresaCodigo, cargoCodigo, grupoCodigo, tipoMensaje, titulo, mensaje, timeOut, hostName, operadorId, token });
        }

        [SoapDocumentMethod]
        public string ObtenerServidoresWeb(string hostName, string token) { return (string)Invoke("ObtenerServidoresWeb", new object[] { hostName, token })[0]; }

        [SoapDocumentMethod]
        public string ObtenerTextoLogin(string token) { return (string)Invoke("ObtenerTextoLogin", new object[] { token })[0]; }

        /// <summary>
        /// Invoke deserializes the response into the declared return type, so the unboxing cast
        /// matches; each int return type here has to agree with what the server sends.
        /// </summary>
        [SoapDocumentMethod]
        public int ObtenerMostrarCerrarAsistencia(string token) { return (int)Invoke("ObtenerMostrarCerrarAsistencia", new object[] { token })[0]; }

        [SoapDocumentMethod]
        public int ObtenerMinutosLogOut(string token) { return (int)Invoke("ObtenerMinutosLogOut", new object[] { token })[0]; }

        [SoapDocumentMethod]
        public int ObtenerArea103(string token) { return (int)Invoke("ObtenerArea103", new object[] { token })[0]; }

        [SoapDocumentMethod]
        public int ObtenerTimeOut(string hostName, string token) { return (int)Invoke("ObtenerTimeOut", new object[] { hostName, token })[0]; }

        [SoapDocumentMethod]
        public int ObtenerTimeOutAlert(string token) { return (int)Invoke("ObtenerTimeOutAlert", new object[] { token })[0]; }

        /// <summary>
        /// The string given to Invoke names both this C# method and the SOAP operation, so the
        /// spelling must stay identical in the method name, the string and the server.
        /// </summary>
        [SoapDocumentMethod]
        public int ObteneraAuditarXMLAbiertosTimer(string token) { return (int)Invoke("ObteneraAuditarXMLAbiertosTimer", new object[] { token })[0]; }

        [SoapDocumentMethod]
        public int ObtenerApagadoTiempoInactividad(string token) { return (int)Invoke("ObtenerApagadoTiempoInactividad", new object[] { token })[0]; }

        [SoapDocumentMethod]
        public int ObtenerInicioApagado(string hostName, string token) { return (int)Invoke("ObtenerInicioApagado", new object[] { hostName, token })[0]; }

        [SoapDocumentMethod]
        public int ObtenerTiempoFinTurno(int operadorId, string token) { return (int)Invoke("ObtenerTiempoFinTurno", new object[] { operadorId, token })[0]; }

        [SoapDocumentMethod]
        public int ObtenerValidarFinTurno(string token) { return (int)Invoke("ObtenerValidarFinTurno", new object[] { token })[0]; }

        [SoapDocumentMethod]
        public DateTime ObtenerServicioCPSAFechaInicio(string token) { return (DateTime)Invoke("ObtenerServicioCPSAFechaInicio", new object[] { token })[0]; }

        [SoapDocumentMethod]
        public bool ObtenerServicioCPSAValidar(string token) { return (bool)Invoke("ObtenerServicioCPSAValidar", new object[] { token })[0]; }

        [SoapDocumentMethod]
        public string ObtenerServicioCPSANombreProceso(string token) { return (string)Invoke("ObtenerServicioCPSANombreProceso", new object[] { token })[0]; }

        [SoapDocumentMethod]
        public DateTime ObtenerFechaServidor(string token) { return (DateTime)Invoke("ObtenerFechaServidor", new object[] { token })[0]; }

        [SoapDocumentMethod]
        public string ObtenerTelDatosIP(string token) { return (string)Invoke("ObtenerTelDatosIP", new object[] { token })[0]; }

        [SoapDocumentMethod]
        public int ObtenerTelDatosPuerto(string token) { return (int)Invoke("ObtenerTelDatosPuerto", new object[] { token })[0]; }

        [SoapDocumentMethod]
        public string ObtenerTelCierreIP(string token) { return (string)Invoke("ObtenerTelCierreIP", new object[] { token })[0]; }

        [SoapDocumentMethod]
        public string ObtenerTelSolicitudesIP(string token) { return (string)Invoke("ObtenerTelSolicitudesIP", new object[] { token })[0]; }

        [SoapDocumentMethod]
        public int ObtenerTelCierrePuerto(string token) { return (int)Invoke("ObtenerTelCierrePuerto", new object[] { token })[0]; }

        /// <summary>
        /// Each port is fetched by its own request, so reading several settings costs one round
        /// trip per value.
        /// </summary>
        [SoapDocumentMethod]
        public int ObtenerPuertoUDPCliente(string token) { return (int)Invoke("ObtenerPuertoUDPCliente", new object[] { token })[0]; }

        [SoapDocumentMethod]
        public int ObtenerPuertoCliente(string token) { return (int)Invoke("ObtenerPuertoCliente", new object[] { token })[0]; }

        [SoapDocumentMethod]
        public int ObtenerPuertoServicio(string token) { return (int)Invoke("ObtenerPuertoServicio", new object[] { token })[0]; }

        [SoapDocumentMethod]
        public int ObtenerStartUpLogger(string hostName, string token) { return (int)Invoke("ObtenerStartUpLogger", new object[] { hostName, token })[0]; }

        [SoapDocumentMethod]
        public int ObtenerTiempoInactividadBloqueoPC(string hostName, string token) { return (int)Invoke("ObtenerTiempoInactividadBloqueoPC", new object[] { hostName, token })[0]; }

        [SoapDocumentMethod]
        public string ObtenerProcesoIntegrador(string token) { return (string)Invoke("ObtenerProcesoIntegrador", new object[] { token })[0]; }

        [SoapDocumentMethod]
        public string ObtenerProcesoIntegrador_CTI(string token) { return (string)Invoke("ObtenerProcesoIntegrador_CTI", new object[] { token })[0]; }

        /// <summary>
        /// These three socket ports come back as strings, whereas the other ports here are ints, so
        /// a caller needing a number has to parse them.
        /// </summary>
        [SoapDocumentMethod]
        public string ObtenerPuertoSocketEnvio(string token) { return (string)Invoke("ObtenerPuertoSocketEnvio", new object[] { token })[0]; }

        [SoapDocumentMethod]
        public string ObtenerPuertoSocketRecepcionLogger(string token) { return (string)Invoke("ObtenerPuertoSocketRecepcionLogger", new object[] { token })[0]; }

        /// <summary>
        /// This operation name lacks the Obtener prefix its neighbours have, and Invoke must be
        /// given it exactly as the method is named.
        /// </summary>
        [SoapDocumentMethod]
        public string PuertoSocketRecepcionServicio(string token) { return (string)Invoke("PuertoSocketRecepcionServicio", new object[] { token })[0]; }

        [SoapDocumentMethod]
        public int ObtenerPuertoTelIntegrador(string token) { return (int)Invoke("ObtenerPuertoTelIntegrador", new object[] { token })[0]; }

        [SoapDocumentMethod]
        public int ObtenerPuertoTelLogger(string token) { return (int)Invoke("ObtenerPuertoTelLogger", new object[] { token })[0]; }
    }
}
