/*
 * Client proxy for the Logger service, built like the other ServicioWeb proxies: each method wraps
 * one synchronous Invoke call, and where there is a return value it comes from result element 0.
 * Most methods send the token last; ObtenerTurnoActivo puts it before its last ref parameter. The
 * three methods with ref parameters send the current values. They then copy the updated values
 * back from the later elements of Invoke's result array, which holds the return value first and
 * the ref values after it in parameter order.
 */
using DraveNix;
using DraveNix.AutoLogin;
using DraveNix.Restricciones;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace LoggerClientFacade.LoggerWSE4.Logger
{
    /// <summary>
    /// Client proxy of the Logger web service.
    /// </summary>
    [WebServiceBinding(Namespace = "http://tempuri.org/")]
    public class Logger : ServicioWeb
    {
        public Logger(int servidorId) : base(servidorId, "Logger") { }

        [SoapDocumentMethod]
        public Operador ValidarLogin(Operador oOperador, string hostName, ref string mensaje, string token)
        {
            // mensaje goes out with its current value and comes back at index 1, after the
            // returned Operador at index 0. It is overwritten even when the returned operator is
            // null, and it keeps its old value only if Invoke throws.
            object[] resultados = Invoke("ValidarLogin", new object[] { oOperador, hostName, mensaje, token });
            mensaje = (string)resultados[1];
            return (Operador)resultados[0];
        }

        [SoapDocumentMethod]
        public Operador ValidarLoginIdioma(Operador oOperador, string hostName, ref string mensaje, string token)
        {
            // Reads indexes 0 and 1 the same way as ValidarLogin; only the operation name differs.
            object[] resultados = Invoke("ValidarLoginIdioma", new object[] { oOperador, hostName, mensaje, token });
            mensaje = (string)resultados[1];
            return (Operador)resultados[0];
        }

        /// <summary>
        /// CerrarAsistencia identifies the operator by user name, while CerrarLogger and
        /// BloqueoLogger below use the numeric id.
        /// </summary>
        [SoapDocumentMethod]
        public void CerrarAsistencia(string usuario, string hostName, string token) { Invoke("CerrarAsistencia", new object[] { usuario, hostName, token }); }

        [SoapDocumentMethod]
        public void CerrarLogger(int operadorId, string hostName, string token) { Invoke("CerrarLogger", new object[] { operadorId, hostName, token }); }

        [SoapDocumentMethod]
        public void BloqueoLogger(int operadorId, string hostName, string token) { Invoke("BloqueoLogger", new object[] { operadorId, hostName, token }); }

        [SoapDocumentMethod]
        public bool ObtenerTurnoActivo(int operadorId, ref int minFinTurno, string token, ref int mensajesNuevos)
        {
            // Only ref parameters come back, so the array holds the bool at 0, minFinTurno at 1
            // and mensajesNuevos at 2; token is skipped although it sits between them. For
            // example, a reply of { true, 15, 3 } leaves minFinTurno = 15 and mensajesNuevos = 3
            // and returns true.
            object[] resultados = Invoke("ObtenerTurnoActivo", new object[] { operadorId, minFinTurno, token, mensajesNuevos });
            minFinTurno = (int)resultados[1];
            mensajesNuevos = (int)resultados[2];
            return (bool)resultados[0];
        }

        [SoapDocumentMethod]
        public int ObtenerRefrigerio(string operadorDNI, string token) { return (int)Invoke("ObtenerRefrigerio", new object[] { operadorDNI, token })[0]; }

        [SoapDocumentMethod]
        public int ObtenerPuestoAsignacion(string hostName, string token) { return (int)Invoke("ObtenerPuestoAsignacion", new object[] { hostName, token })[0]; }

        [SoapDocumentMethod]
        public void ActualizarAnexo(string hostName, string anexo, string token) { Invoke("ActualizarAnexo", new object[] { hostName, anexo, token }); }

        [SoapDocumentMethod]
        public Operador ObtenerOperador(string operadorDNI, string token) { return (Operador)Invoke("ObtenerOperador", new object[] { operadorDNI, token })[0]; }

        [SoapDocumentMethod]
        public Operador ObtenerMailSupervisor(int operadorId, string token) { return (Operador)Invoke("ObtenerMailSupervisor", new object[] { operadorId, token })[0]; }

        /// <summary>
        /// The cast does not turn a null result into an empty array; EquipoBO shows one way of
        /// guarding an array call with a null check.
        /// </summary>
        [SoapDocumentMethod]
        public Campanas[] ObtenerObligacionOperador(int operadorId, string token) { return (Campanas[])Invoke("ObtenerObligacionOperador", new object[] { operadorId, token })[0]; }

        [SoapDocumentMethod]
        public bool ValidarClaveRRHH(string dni, string clave, string token) { return (bool)Invoke("ValidarClaveRRHH", new object[] { dni, clave, token })[0]; }

        [SoapDocumentMethod]
        public AutoLoginOperador AutoLoginLoggerListar(AutoLoginOperador oAutoLoginOperador, string token) { return (AutoLoginOperador)Invoke("AutoLoginLoggerListar", new object[] { oAutoLoginOperador, token })[0]; }

        [SoapDocumentMethod]
        public RestriccionesTipo ObtenerRestricciones(string hostName, string token) { return (RestriccionesTipo)Invoke("ObtenerRestricciones", new object[] { hostName, token })[0]; }

        /// <summary>
        /// ObtenerRolSupervisor answers with a bool, and ListarSupervisoresArea with Eventos items
        /// rather than Operador records.
        /// </summary>
        [SoapDocumentMethod]
        public bool ObtenerRolSupervisor(int operadorId, string token) { return (bool)Invoke("ObtenerRolSupervisor", new object[] { operadorId, token })[0]; }

        [SoapDocumentMethod]
        public Eventos[] ListarSupervisoresArea(int operadorId, string token) { return (Eventos[])Invoke("ListarSupervisoresArea", new object[] { operadorId, token })[0]; }

        [SoapDocumentMethod]
        public string ClaveFortaleza(string clave, string token) { return (string)Invoke("ClaveFortaleza", new object[] { clave, token })[0]; }

        [SoapDocumentMethod]
        public string CambiarClave(string dni, string claveAnterior, string claveNueva, string hostName, string token)
        {
            // The old and new keys follow the DNI in this order; swapping them in the array would
            // swap them at the server.
            return (string)Invoke("CambiarClave", new object[] { dni, claveAnterior, claveNueva, hostName, token })[0];
        }

        [SoapDocumentMethod]
        public string CapturaDatosObtenerPendiente(string hostName, string token) { return (string)Invoke("CapturaDatosObtenerPendiente", new object[] { hostName, token })[0]; }

        [SoapDocumentMethod]
        public void CapturaDatosInsertar(CapturaDatos oCapturaDatos, string token) { Invoke("CapturaDatosInsertar", new object[] { oCapturaDatos, token }); }

        /// <summary>
        /// to and cc travel as string arrays and the subject and body as plain strings, with no
        /// check on this side.
        /// </summary>
        [SoapDocumentMethod]
        public void SendMail(string[] to, string[] cc, string subject, string body, string token) { Invoke("SendMail", new object[] { to, cc, subject, body, token }); }

        /// <summary>
        /// These three message calls send the whole Operador, not just its id, so every member the
        /// serializer writes goes into the request.
        /// </summary>
        [SoapDocumentMethod]
        public Mensajeria[] MensajesObtener(Operador oOperador, string token) { return (Mensajeria[])Invoke("MensajesObtener", new object[] { oOperador, token })[0]; }

        [SoapDocumentMethod]
        public int MensajesObtenerSinLeer(Operador oOperador, string token) { return (int)Invoke("MensajesObtenerSinLeer", new object[] { oOperador, token })[0]; }

        [SoapDocumentMethod]
        public void MensajesActualizarLeidos(Operador oOperador, string token) { Invoke("MensajesActualizarLeidos", new object[] { oOperador, token }); }

        /// <summary>
        /// The three event lists take the same arguments and differ only in the operation called.
        /// </summary>
        [SoapDocumentMethod]
        public Eventos[] ListarEventos(int operadorId, string token) { return (Eventos[])Invoke("ListarEventos", new object[] { operadorId, token })[0]; }

        [SoapDocumentMethod]
        public Eventos[] ListarEventosPendientesSupervisor(int operadorId, string token) { return (Eventos[])Invoke("ListarEventosPendientesSupervisor", new object[] { operadorId, token })[0]; }

        [SoapDocumentMethod]
        public Eventos[] ListarEventosPendientesNoSupervisor(int operadorId, string token) { return (Eventos[])Invoke("ListarEventosPendientesNoSupervisor", new object[] { operadorId, token })[0]; }

        [SoapDocumentMethod]
        public string RegistroEvento(int operadorId, int incidenciaCodigo, string hostName, string token) { return (string)Invoke("RegistroEvento", new object[] { operadorId, incidenciaCodigo, hostName, token })[0]; }

        [SoapDocumentMethod]
        public string FinalizarEvento(int operadorId, int incidenciaCodigo, string hostName, string token) { return (string)Invoke("FinalizarEvento", new object[] { operadorId, incidenciaCodigo, hostName, token })[0]; }

        /// <summary>
        /// The four supervisor decisions below share one signature, so only the operation name in
        /// Invoke tells them apart at the server. Copying one to make another needs both the method
        /// name and the string changed.
        /// </summary>
        [SoapDocumentMethod]
        public string AutorizaInicioEvento(int supervisorId, string dniOperador, int incidenciaCodigo, string hostName, string token)
        {
            return (string)Invoke("AutorizaInicioEvento", new object[] { supervisorId, dniOperador, incidenciaCodigo, hostName, token })[0];
        }

        [SoapDocumentMethod]
        public string AutorizaFinEvento(int supervisorId, string dniOperador, int incidenciaCodigo, string hostName, string token)
        {
            return (string)Invoke("AutorizaFinEvento", new object[] { supervisorId, dniOperador, incidenciaCodigo, hostName, token })[0];
        }

        [SoapDocumentMethod]
        public string RechazaInicioEvento(int supervisorId, string dniOperador, int incidenciaCodigo, string hostName, string token)
        {
            return (string)Invoke("RechazaInicioEvento", new object[] { supervisorId, dniOperador, incidenciaCodigo, hostName, token })[0];
        }

        [SoapDocumentMethod]
        public string RechazaFinEvento(int supervisorId, string dniOperador, int incidenciaCodigo, string hostName, string token)
        {
            return (string)Invoke("RechazaFinEvento", new object[] { supervisorId, dniOperador, incidenciaCodigo, hostName, token })[0];
        }

        [SoapDocumentMethod]
        public int LoggerPadActualizar(int operadorId, string texto, string token) { return (int)Invoke("LoggerPadActualizar", new object[] { operadorId, texto, token })[0]; }

        [SoapDocumentMethod]
        public string LoggerPadObtener(int operadorId, string token) { return (string)Invoke("LoggerPadObtener", new object[] { operadorId, token })[0]; }

        [SoapDocumentMethod]
        public Operador ObtenerOperadorLoggerPad(string operadorDNI, string token) { return (Operador)Invoke("ObtenerOperadorLoggerPad", new object[] { operadorDNI, token })[0]; }

        [SoapDocumentMethod]
        public string ObtenerRutaLoggerPad(string token) { return (string)Invoke("ObtenerRutaLoggerPad", new object[] { token })[0]; }
    }
}
