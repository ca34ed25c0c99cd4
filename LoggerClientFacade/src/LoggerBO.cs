/*
 * Wraps the remote logger service operations so the client gets fallback values instead of
 * exceptions. Most methods ask Funciones.ObtenerWSDisponible for an endpoint index and build a
 * fresh LoggerWSE4.Logger.Logger proxy from it. They then pass the service parameters plus the
 * token from Funciones.GetToken(), and return a fixed default when the index is -1 or the call
 * throws. The class keeps no state, so each call stands alone; FinalizarEventoAbierto combines
 * ListarEventos and FinalizarEvento. The two login methods have an offline path: when the service
 * cannot be reached, they load the operator's campaign list from an encrypted local XML file.
 */
using DraveNix; 
using Encriptacion; 
using System; 
using System.Collections.Generic; 
using System.Configuration; 
using System.IO; 
using System.Xml.Serialization; 
 
namespace LoggerClientFacade 
{ 
    /// <summary>
    /// Has no fields, so any instance behaves the same; FinalizarEventoAbierto creates new
    /// instances for its inner calls.
    /// </summary>
    public class LoggerBO 
    { 
        /// <summary>
        /// Returns the operator the service produces. On the offline path it returns the same
        /// oOperador object passed in, with Aplicaciones replaced from the local file. mensaje is
        /// filled by the service when the call completes and forced to the offline marker when the
        /// fallback runs. If the call completes but returns null, that null is returned as is and
        /// no fallback runs.
        /// </summary>
        public Operador ValidarLogin(Operador oOperador, string hostName, ref string mensaje) 
        { 
            Operador oOperadorLoggado = null; 
            // Set when there is no endpoint or the service call throws; it is the only thing that
            // triggers the offline fallback below.
            bool boolWSCaido = false; 
            // An index of -1 means there is no endpoint to call; any other value is handed to the
            // proxy constructor.
            int i = Funciones.ObtenerWSDisponible(); 
            if (i != -1) 
            { 
                try 
                { 
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i); 
                    // Login gets a timeout of 90000, longer than the 30000 or 10000 that other
                    // methods here set.
                    lm.Timeout = 90000; 
                    oOperadorLoggado = lm.ValidarLogin(oOperador, hostName, ref mensaje, Funciones.GetToken()); 
                } 
                catch (Exception e) 
                { 
                    // The exception is logged and swallowed, and control falls through to the
                    // offline fallback.
                    Funciones.GuardarError(e); 
                    boolWSCaido = true; 
                } 
            } 
            else boolWSCaido = true; 
            if (boolWSCaido) 
            { 
                // Overwrites whatever mensaje held, so callers can test for this exact marker to
                // know the login ran offline.
                mensaje = "$WEBSERVERDOWN$"; 
                try 
                { 
                    // Reuses the caller's object, so the Aplicaciones change below is also visible
                    // through the argument.
                    oOperadorLoggado = oOperador; 
                    // The path is built by plain concatenation: system drive, then the
                    // RutaArchivosOffLine setting, then the user name and ".xml". The setting
                    // therefore needs its own leading and trailing separators for the file to land
                    // inside it.
                    string rutaAppData = Environment.GetEnvironmentVariable("SystemDrive") + ConfigurationManager.AppSettings["RutaArchivosOffLine"]; 
                    string rutaXML = string.Empty; 
                    // A per-user file takes priority, then the shared Plataformas.xml. If neither
                    // exists, the text stays empty and is passed to DecryptText as is.
                    if (System.IO.File.Exists(rutaAppData + oOperador.Usuario + ".xml")) 
                        rutaXML = File.ReadAllText(rutaAppData + oOperador.Usuario + ".xml"); 
                    else if (System.IO.File.Exists(Environment.GetEnvironmentVariable("SystemDrive") + "\\MAPCampanas\\Plataformas.xml")) 
                        rutaXML = File.ReadAllText(Environment.GetEnvironmentVariable("SystemDrive") + "\\MAPCampanas\\Plataformas.xml"); 
                    // The file holds encrypted text. It is decrypted in memory and then read as an
                    // XML-serialized List<Campanas>.
                    string decryptedData = Encryptor.DecryptText(rutaXML); 
                    StringReader reader = new StringReader(decryptedData); 
                    XmlSerializer s = new XmlSerializer(typeof(List<Campanas>)); 
                    // If decryption or deserialization throws, Aplicaciones keeps its previous
                    // value and the operator is still returned, with mensaje already set to the
                    // offline marker.
                    oOperadorLoggado.Aplicaciones = (List<Campanas>)s.Deserialize(reader); 
                    reader.Close(); 
                    s = null; 
                } 
                catch (Exception e) 
                { 
                    Funciones.GuardarError(e); 
                } 
            } 
            return oOperadorLoggado; 
        } 
        /// <summary>
        /// Follows the same flow as ValidarLogin but calls the service's ValidarLoginIdioma. Each
        /// caught exception is also written to the telephony log, through a new Funciones instance,
        /// before the regular error log.
        /// </summary>
        public Operador ValidarLoginIdioma(Operador oOperador, string hostName, ref string mensaje) 
        { 
            Operador oOperadorLoggado = null; 
            bool boolWSCaido = false; 
            int i = Funciones.ObtenerWSDisponible(); 
            if (i != -1) 
            { 
                try 
                { 
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i); 
                    lm.Timeout = 90000; 
                    oOperadorLoggado = lm.ValidarLoginIdioma(oOperador, hostName, ref mensaje, Funciones.GetToken()); 
                } 
                catch (Exception e) 
                { 
                    // The telephony entry is prefixed with class and method names; the
                    // offline-path failure below logs only the bare exception text.
                    new Funciones().RegistrarLogTelefonia("LoggerClientFacade.LoggerBO | ValidarLoginIdioma() | error: " + e.ToString()); 
                    Funciones.GuardarError(e); 
                    boolWSCaido = true; 
                } 
            } 
            else boolWSCaido = true; 
            if (boolWSCaido) 
            { 
                // Uses the same offline marker and the same per-user-then-shared file lookup as
                // ValidarLogin.
                mensaje = "$WEBSERVERDOWN$"; 
                try 
                { 
                    oOperadorLoggado = oOperador; 
                    string rutaAppData = Environment.GetEnvironmentVariable("SystemDrive") + ConfigurationManager.AppSettings["RutaArchivosOffLine"]; 
                    string rutaXML = string.Empty; 
                    if (System.IO.File.Exists(rutaAppData + oOperador.Usuario + ".xml")) 
                        rutaXML = File.ReadAllText(rutaAppData + oOperador.Usuario + ".xml"); 
                    else if (System.IO.File.Exists(Environment.GetEnvironmentVariable("SystemDrive") + "\\MAPCampanas\\Plataformas.xml")) 
                        rutaXML = File.ReadAllText(Environment.GetEnvironmentVariable("SystemDrive") + "\\MAPCampanas\\Plataformas.xml"); 
                    string decryptedData = Encryptor.DecryptText(rutaXML); 
                    StringReader reader = new StringReader(decryptedData); 
                    XmlSerializer s = new XmlSerializer(typeof(List<Campanas>)); 
                    oOperadorLoggado.Aplicaciones = (List<Campanas>)s.Deserialize(reader); 
                    reader.Close(); 
                    s = null; 
                } 
                catch (Exception e) 
                { 
                    new Funciones().RegistrarLogTelefonia(e.ToString()); 
                    Funciones.GuardarError(e); 
                } 
            } 
            return oOperadorLoggado; 
        } 
        /// <summary>
        /// Sets no timeout. Any failure, including one from the endpoint lookup inside the try, is
        /// swallowed without logging, and nothing tells the caller whether the call happened.
        /// </summary>
        public void CerrarAsistencia(string Usuario, string Hostname) 
        { 
            try 
            { 
                int i = Funciones.ObtenerWSDisponible(); 
                if (i != -1) 
                { 
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i); 
                    lm.CerrarAsistencia(Usuario, Hostname, Funciones.GetToken()); 
                } 
            } 
            catch { } 
        } 
        /// <summary>
        /// Uses a short 10000 timeout. Failures are written to both the error log and the telephony
        /// log and are not reported to the caller.
        /// </summary>
        public void CerrarLogger(int operadorId, string Hostname) 
        { 
            try 
            { 
                int i = Funciones.ObtenerWSDisponible(); 
                if (i != -1) 
                { 
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i); 
                    lm.Timeout = 10000; 
                    lm.CerrarLogger(operadorId, Hostname, Funciones.GetToken()); 
                } 
            } 
            catch (Exception ex) 
            { 
                Funciones.GuardarError(ex); 
                new Funciones().RegistrarLogTelefonia("LoggerClientFacade.LoggerBO | CerrarLogger | error:" + ex.ToString()); 
            } 
        } 
        /// <summary>
        /// Same shape and timeout as CerrarLogger, calling the service's BloqueoLogger.
        /// </summary>
        public void BloqueoLogger(int operadorId, string Hostname) 
        { 
            try 
            { 
                int i = Funciones.ObtenerWSDisponible(); 
                if (i != -1) 
                { 
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i); 
                    lm.Timeout = 10000; 
                    lm.BloqueoLogger(operadorId, Hostname, Funciones.GetToken()); 
                } 
            } 
            catch (Exception ex) 
            { 
                Funciones.GuardarError(ex); 
                new Funciones().RegistrarLogTelefonia("LoggerClientFacade.LoggerBO | BloqueoLogger | error:" + ex.ToString()); 
            } 
        } 
        /// <summary>
        /// Returns the service value, or 30 when there is no endpoint or the call throws. A real 30
        /// from the service cannot be told apart from the fallback.
        /// </summary>
        public int ObtenerRefrigerio(string operadorDNI) 
        { 
            int iRefrigerio = 30; 
            int i = Funciones.ObtenerWSDisponible(); 
            if (i != -1) 
            { 
                try 
                { 
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i); 
                    iRefrigerio = lm.ObtenerRefrigerio(operadorDNI, Funciones.GetToken()); 
                } 
                catch { } 
            } 
            return iRefrigerio; 
        } 
        /// <summary>
        /// Returns null when there is no endpoint or the call fails; otherwise returns the string
        /// the service gives for HostName.
        /// </summary>
        public string CapturaDatosObtenerPendiente(string HostName) 
        { 
            string Campana = null; 
            int i = Funciones.ObtenerWSDisponible(); 
            if (i != -1) 
            { 
                try 
                { 
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i); 
                    Campana = lm.CapturaDatosObtenerPendiente(HostName, Funciones.GetToken()); 
                } 
                catch { } 
            } 
            return Campana; 
        } 
       

        /// <summary>
        /// Exceptions are logged, not rethrown; when there is no endpoint, the data is dropped
        /// without any log entry.
        /// </summary>
        public void CapturaDatosInsertar(CapturaDatos oCapturaDatos) 
        { 
            try 
            { 
                int i = Funciones.ObtenerWSDisponible(); 
                if (i != -1) 
                { 
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i); 
                    lm.CapturaDatosInsertar(oCapturaDatos, Funciones.GetToken()); 
                } 
            } 
            catch (Exception ex) 
            { 
                Funciones.GuardarError(ex); 
            } 
        } 
        /// <summary>
        /// Any failure is ignored without logging.
        /// </summary>
        public void ActualizarAnexo(string HostName, string Anexo) 
        { 
            try 
            { 
                int i = Funciones.ObtenerWSDisponible(); 
                if (i != -1) 
                { 
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i); 
                    lm.ActualizarAnexo(HostName, Anexo, Funciones.GetToken()); 
                } 
            } 
            catch { } 
        } 
        /// <summary>
        /// Returns null when there is no endpoint or the call throws.
        /// </summary>
        public Operador ObtenerMailSupervisor(int operadorId) 
        { 
            Operador oOperador = null; 
            int i = Funciones.ObtenerWSDisponible(); 
            if (i != -1) 
            { 
                try 
                { 
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i); 
                    oOperador = lm.ObtenerMailSupervisor(operadorId, Funciones.GetToken()); 
                } 
                catch { } 
            } 
            return oOperador; 
        } 
        /// <summary>
        /// Copies the service array into a list. Returns null when there is no endpoint, on
        /// failure, or for a null array; an empty array gives an empty list.
        /// </summary>
        public List<Campanas> ObtenerObligacionOperador(int operadorId) 
        { 
            List<Campanas> lCamp = null;
            int i = Funciones.ObtenerWSDisponible(); 
            if (i != -1) 
            { 
                try 
                { 
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i); 
                    Campanas[] oCampArray = lm.ObtenerObligacionOperador(operadorId, Funciones.GetToken()); 
                    if (oCampArray != null) 
                    { 
                        lCamp = new List<Campanas>(oCampArray); 
                    } 
                } 
                catch { } 
            } 
            return lCamp; 
        } 
        /// <summary>
        /// Sends the mail through the service; failures are swallowed silently, so the caller gets
        /// no delivery status.
        /// </summary>
        public void SendMail(string[] TO, string[] CC, string Subject, string Body) 
        { 
            try
            {
                int i = Funciones.ObtenerWSDisponible(); 
                if (i != -1) 
                { 
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i); 
                    lm.SendMail(TO, CC, Subject, Body, Funciones.GetToken());
                }
            } 
			catch { }
        } 
		

        /// <summary>
        /// Returns the service's reply for the given password, or null when the service was not
        /// reached or threw.
        /// </summary>
        public string ClaveFortaleza(string Clave) 
        { 
            string claveFortaleza = null; 
            int i = Funciones.ObtenerWSDisponible(); 
            if (i != -1) 
            { 
                try 
                { 
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i); 
                    claveFortaleza = lm.ClaveFortaleza(Clave, Funciones.GetToken()); 
                } 
                catch { } 
            } 
            return claveFortaleza; 
        } 
        /// <summary>
        /// A null result means the service was not reached or threw; any other text is the
        /// service's own reply.
        /// </summary>
        public string CambiarClave(string DNI, string ClaveAnterior, string ClaveNueva, string hostName) 
        { 
            string Mensaje = null; 
            int i = Funciones.ObtenerWSDisponible(); 
            if (i != -1) 
            { 
                try 
                { 
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i); 
                    Mensaje = lm.CambiarClave(DNI, ClaveAnterior, ClaveNueva, hostName, Funciones.GetToken()); 
                } 
                catch { } 
            } 
            return Mensaje; 
        } 
        /// <summary>
        /// Starts from a new default RestriccionesTipo, so on no endpoint or failure callers get an
        /// empty object rather than null. A null returned by the service would still replace it.
        /// </summary>
        public DraveNix.Restricciones.RestriccionesTipo ObtenerRestricciones(string HostName) 
        { 
            DraveNix.Restricciones.RestriccionesTipo Restricciones = new DraveNix.Restricciones.RestriccionesTipo(); 
            int i = Funciones.ObtenerWSDisponible(); 
            if (i != -1) 
            { 
                try 
                { 
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i); 
                    Restricciones = lm.ObtenerRestricciones(HostName, Funciones.GetToken()); 
                } 
                catch { } 
            } 
            return Restricciones; 
        } 
		

        /// <summary>
        /// Uses the same default-object pattern as ObtenerRestricciones: a new empty
        /// AutoLoginOperador is returned unless the call completes.
        /// </summary>
        public DraveNix.AutoLogin.AutoLoginOperador AutoLoginLoggerListar(DraveNix.AutoLogin.AutoLoginOperador oAutoLoginOperador) 
        { 
            DraveNix.AutoLogin.AutoLoginOperador AutologinOperador = new DraveNix.AutoLogin.AutoLoginOperador(); 
            int i = Funciones.ObtenerWSDisponible(); 
            if (i != -1) 
            { 
                try 
                { 
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i); 
                    AutologinOperador = lm.AutoLoginLoggerListar(oAutoLoginOperador, Funciones.GetToken()); 
                } 
                catch { } 
            } 
            return AutologinOperador; 
        } 
        /// <summary>
        /// The defaults assume the shift is active: the result starts as true and minFinTurno is
        /// set to -60 before any call. MensajesNuevos is left as the caller passed it unless the
        /// service writes it.
        /// </summary>
        public bool ObtenerTurnoActivo(int operadorId, ref int minFinTurno, ref int MensajesNuevos) 
        { 
            bool turnoActivo = true; 
            minFinTurno = -60; 
           
            int i = Funciones.ObtenerWSDisponible(); 
            if (i != -1) 
            { 
                try 
                { 
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i); 
                    lm.Timeout = 90000; 
                    // Unlike the other calls here, the token is passed before the last argument,
                    // MensajesNuevos.
                    turnoActivo = lm.ObtenerTurnoActivo(operadorId, ref minFinTurno, Funciones.GetToken(), ref MensajesNuevos); 
                } 
                catch { } 
            } 
            return turnoActivo; 
        } 
        /// <summary>
        /// Returns -1 when no assignment was obtained, whether because there was no endpoint or
        /// because the call threw.
        /// </summary>
        public int ObtenerPuestoAsignacion(string hostname) 
        { 
            int puestoId = -1; 
            int i = Funciones.ObtenerWSDisponible(); 
            if (i != -1) 
            { 
                try 
                { 
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i); 
                    lm.Timeout = 30000; 
                    puestoId = lm.ObtenerPuestoAsignacion(hostname, Funciones.GetToken()); 
                } 
                catch { } 
            } 
            return puestoId; 
        } 
        /// <summary>
        /// Returns null when there is no endpoint or the call throws.
        /// </summary>
        public Operador ObtenerOperador(string operadorDNI) 
        { 
            Operador oOperador = null; 
            int i = Funciones.ObtenerWSDisponible(); 
            if (i != -1) 
            { 
                try 
                { 
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i); 
                    oOperador = lm.ObtenerOperador(operadorDNI, Funciones.GetToken()); 
                } 
                catch { } 
            } 
            return oOperador; 
        } 
        /// <summary>
        /// Returns 0 when no endpoint was found, -1 when the call threw, and otherwise the
        /// service's value. The two failures can be told apart only if the service itself never
        /// returns 0 or -1.
        /// </summary>
        public int LoggerPadActualizar(int operadorId, string texto) 
        { 
            int resultado = 0; 
            int i = Funciones.ObtenerWSDisponible(); 
            if (i != -1) 
            { 
                try 
                { 
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i); 
                    lm.Timeout = 30000; 
                    resultado = lm.LoggerPadActualizar(operadorId, texto, Funciones.GetToken()); 
                } 
                catch { resultado = -1; } 
            } 
            return resultado; 
        } 
        /// <summary>
        /// texto is preset to a user-facing error message and replaced only if the call completes,
        /// which is also the only case that returns true. Callers can display texto either way.
        /// </summary>
        public bool LoggerPadObtener(int operadorId, ref string texto) 
        { 
            bool exito = false; 
            texto = "Ocurrió un error al obtener sus datos, cierre el LoggerPad e intente nuevamente en unos momentos."; 
            int i = Funciones.ObtenerWSDisponible(); 
            if (i != -1) 
            { 
                try 
                { 
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i); 
                    lm.Timeout = 30000; 
                    texto = lm.LoggerPadObtener(operadorId, Funciones.GetToken()); 
                    exito = true; 
                } 
                catch { } 
            } 
            return exito; 
        } 
        /// <summary>
        /// Returns false when there is no endpoint or the call throws, so an unreachable service
        /// looks the same as a rejected password.
        /// </summary>
        public bool ValidarClaveRRHH(string DNI, string Clave) 
        { 
            bool resultado = false; 
            int i = Funciones.ObtenerWSDisponible(); 
            if (i != -1) 
            { 
                try 
                { 
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i); 
                    lm.Timeout = 30000; 
                    resultado = lm.ValidarClaveRRHH(DNI, Clave, Funciones.GetToken()); 
                } 
                catch { } 
            } 
            return resultado; 
        } 
                /// <summary>
                /// Returns null when there is no endpoint or the call throws.
                /// </summary>
                public Operador ObtenerOperadorLoggerPad(string operadorDNI) 
        {
            Operador oOperador = null; 
            int i = Funciones.ObtenerWSDisponible(); 
            if (i != -1) 
            { 
                try 
                { 
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i); 
                    oOperador = lm.ObtenerOperadorLoggerPad(operadorDNI, Funciones.GetToken()); 
                } 
                catch { } 
            } 
            return oOperador;
        }
        /// <summary>
        /// Returns an empty string when there is no endpoint or the call fails; only the failure is
        /// logged.
        /// </summary>
        public string ObtenerRutaLoggerPad()
        {
            string ruta = string.Empty;
            try
            {
                int i = Funciones.ObtenerWSDisponible();
                if (i != -1)
                {
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i);
                    ruta = lm.ObtenerRutaLoggerPad(Funciones.GetToken());
                }
            }
            catch (Exception ex)
            {
                Funciones.GuardarError(ex);
            }
            return ruta;
        }
        /// <summary>
        /// Returns null when there is no endpoint, on failure, or when the service returns null; an
        /// empty array gives an empty list.
        /// </summary>
        public List<Mensajeria> MensajesObtener(Operador oOperador)
        {
            List<Mensajeria> lMensaje = null;
            try
            {
                int i = Funciones.ObtenerWSDisponible();
                if (i != -1)
                {
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i);
                    Mensajeria[] oMensajeriaArray = lm.MensajesObtener(oOperador, Funciones.GetToken());
                    if (oMensajeriaArray != null)
                    {
                        lMensaje = new List<Mensajeria>(oMensajeriaArray);
                    }
                }
            }
            catch (Exception ex)
            {
                Funciones.GuardarError(ex);
            }
            return lMensaje;
        }

        /// <summary>
        /// Returns 0 when there is no endpoint or the call fails, which reads the same as having no
        /// unread messages.
        /// </summary>
        public int MensajesObtenerSinLeer(Operador oOperador)
        {
            int sinLeer = 0;
            try
            {
                int i = Funciones.ObtenerWSDisponible();
                if (i != -1)
                {
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i);
                    sinLeer = lm.MensajesObtenerSinLeer(oOperador, Funciones.GetToken());
                }
            }
            catch (Exception ex)
            {
                Funciones.GuardarError(ex);
            }
            return sinLeer;
        }

        /// <summary>
        /// Exceptions are logged; nothing is returned to confirm that the messages were marked.
        /// </summary>
        public void MensajesActualizarLeidos(Operador oOperador)
        {
            try
            {
                int i = Funciones.ObtenerWSDisponible();
                if (i != -1)
                {
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i);
                    lm.MensajesActualizarLeidos(oOperador, Funciones.GetToken());
                }
            }
            catch (Exception ex)
            {
                Funciones.GuardarError(ex);
            }
        }

        /// <summary>
        /// FinalizarEventoAbierto relies on this method. A null here (no endpoint, failure or null
        /// array) makes that method report true without finishing anything.
        /// </summary>
        public List<Eventos> ListarEventos(int operador_Id)
        {
            List<Eventos> eListaEventos = null;
            try
            {
                int i = Funciones.ObtenerWSDisponible();
                if (i != -1)
                {
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i);
                    Eventos[] listaEventos = lm.ListarEventos(operador_Id, Funciones.GetToken());
                    if (listaEventos != null)
                    {
                        eListaEventos = new List<Eventos>(listaEventos);
                    }
                }
            }
            catch (Exception ex)
            {
                Funciones.GuardarError(ex);
            }
            return eListaEventos;
        }

        /// <summary>
        /// Same array-to-list conversion and null cases as ListarEvents, for the service's
        /// ListarEventosPendientesSupervisor.
        /// </summary>
        public List<Eventos> ListarEventosPendientesSupervisor(int operador_Id)
        {
            List<Eventos> eListaEventos = null;
            try
            {
                int i = Funciones.ObtenerWSDisponible();
                if (i != -1)
                {
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i);
                    Eventos[] listaEventos = lm.ListarEventosPendientesSupervisor(operador_Id, Funciones.GetToken());
                    if (listaEventos != null)
                    {
                        eListaEventos = new List<Eventos>(listaEventos);
                    }
                }
            }
            catch (Exception ex)
            {
                Funciones.GuardarError(ex);
            }
            return eListaEventos;
        }

        /// <summary>
        /// Same array-to-list conversion and null cases as ListarEventos, for the service's
        /// ListarEventosPendientesNoSupervisor.
        /// </summary>
        public List<Eventos> ListarEventosPendientesNoSupervisor(int operador_Id)
        {
            List<Eventos> eListaEventos = null;
            try
            {
                int i = Funciones.ObtenerWSDisponible();
                if (i != -1)
                {
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i);
                    Eventos[] listaEventos = lm.ListarEventosPendientesNoSupervisor(operador_Id, Funciones.GetToken());
                    if (listaEventos != null)
                    {
                        eListaEventos = new List<Eventos>(listaEventos);
                    }
                }
            }
            catch (Exception ex)
            {
                Funciones.GuardarError(ex);
            }
            return eListaEventos;
        }

        /// <summary>
        /// Returns the service's reply string, or an empty string when there is no endpoint or the
        /// call throws.
        /// </summary>
        public string RegistroEvento(int operador_Id, int incidenciaCodigo, string hostName)
        {
            string registroEvento = string.Empty;
            int i = Funciones.ObtenerWSDisponible();
            if (i != -1)
            {
                try
                {
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i);
                    lm.Timeout = 30000;
                    registroEvento = lm.RegistroEvento(operador_Id, incidenciaCodigo, hostName, Funciones.GetToken());
                }
                catch { }
            }
            return registroEvento;
        }

        /// <summary>
        /// Returns an empty string when there is no endpoint or the call throws.
        /// FinalizarEventoAbierto treats any reply shorter than two characters, including that
        /// empty string, as an error.
        /// </summary>
        public string FinalizarEvento(int operador_Id, int incidenciaCodigo, string hostName)
        {
            string finEvento = string.Empty;
            int i = Funciones.ObtenerWSDisponible();
            if (i != -1)
            {
                try
                {
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i);
                    lm.Timeout = 30000;
                    finEvento = lm.FinalizarEvento(operador_Id, incidenciaCodigo, hostName, Funciones.GetToken());
                }
                catch { }
            }
            return finEvento;
        }

        /// <summary>
        /// The four supervisor decision methods share one shape: a 30000 timeout, the token
        /// appended, the reply string returned, and an empty string when there is no endpoint or
        /// the call fails.
        /// </summary>
        public string AutorizaInicioEvento(int supervisor_Id, string DNIoperador, int incidenciaCodigo, string hostName)
        {
            string autorizacionEvento = string.Empty;
            int i = Funciones.ObtenerWSDisponible();
            if (i != -1)
            {
                try
                {
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i);
                    lm.Timeout = 30000;
                    autorizacionEvento = lm.AutorizaInicioEvento(supervisor_Id, DNIoperador, incidenciaCodigo, hostName, Funciones.GetToken());
                }
                catch { }
            }
            return autorizacionEvento;
        }

        /// <summary>
        /// Same handling as AutorizaInicioEvento, calling AutorizaFinEvento.
        /// </summary>
        public string AutorizaFinEvento(int supervisor_Id, string DNIoperador, int incidenciaCodigo, string hostName)
        {
            string autorizacionEvento = string.Empty;
            int i = Funciones.ObtenerWSDisponible();
            if (i != -1)
            {
                try
                {
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i);
                    lm.Timeout = 30000;
                    autorizacionEvento = lm.AutorizaFinEvento(supervisor_Id, DNIoperador, incidenciaCodigo, hostName, Funciones.GetToken());
                }
                catch { }
            }
            return autorizacionEvento;
        }

        /// <summary>
        /// Same handling as AutorizaInicioEvento, calling RechazaInicioEvento.
        /// </summary>
        public string RechazaInicioEvento(int supervisor_Id, string DNIoperador, int incidenciaCodigo, string hostName)
        {
            string rechazoEvento = string.Empty;
            int i = Funciones.ObtenerWSDisponible();
            if (i != -1)
            {
                try
                {
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i);
                    lm.Timeout = 30000;
                    rechazoEvento = lm.RechazaInicioEvento(supervisor_Id, DNIoperador, incidenciaCodigo, hostName, Funciones.GetToken());
                }
                catch { }
            }
            return rechazoEvento;
        }

        /// <summary>
        /// Same handling as AutorizaInicioEvento, calling RechazaFinEvento.
        /// </summary>
        public string RechazaFinEvento(int supervisor_Id, string DNIoperador, int incidenciaCodigo, string hostName)
        {
            string rechazoEvento = string.Empty;
            int i = Funciones.ObtenerWSDisponible();
            if (i != -1)
            {
                try
                {
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i);
                    lm.Timeout = 30000;
                    rechazoEvento = lm.RechazaFinEvento(supervisor_Id, DNIoperador, incidenciaCodigo, hostName, Funciones.GetToken());
                }
                catch { }
            }
            return rechazoEvento;
        }

        /// <summary>
        /// Tries to finish every open event of the operator and reports whether all could be
        /// finished. An event counts when FechaInicio is set and Estado is 0 or 2. Events that need
        /// approval to finish are never sent and make the result false; the others go to
        /// FinalizarEvento. The loop continues after a false, so every eligible event gets its
        /// attempt.
        /// </summary>
        public bool FinalizarEventoAbierto(int OperadorId, string hostName)
        {
            bool finEventoAbierto = true;
            // If the list is null (no endpoint or failure), the loop is skipped and the method
            // returns true.
            List<Eventos> listaEventosAbiertos = new LoggerBO().ListarEventos(OperadorId);
            if (listaEventosAbiertos != null)
            {
                foreach (Eventos evento in listaEventosAbiertos)
                {
                    if (evento.FechaInicio != null && (evento.Estado == 0 || evento.Estado == 2))
                    {
                        if (evento.RequiereAprobacionFin)
                            finEventoAbierto = false;
                        else
                        {
                            string finEvento = new LoggerBO().FinalizarEvento(OperadorId, evento.IdEvento, hostName);
                            // Judges the reply by its first two characters, and a reply shorter
                            // than two characters is mapped to "ER". For example, "" becomes "ER"
                            // and sets false; "OK..." leaves the result unchanged; "NO..." sets
                            // false. Any other prefix falls to default and is treated like OK.
                            switch (finEvento.Length < 2 ? "ER" : finEvento.Substring(0, 2))
                            {
                                case "OK": break;
                                case "NO":
                                case "ER": finEventoAbierto = false; break;
                                default: break;
                            }
                        }
                    }
                }
            }
            return finEventoAbierto;
        }

        /// <summary>
        /// Returns false when there is no endpoint or the call throws, so an unreachable service
        /// denies the supervisor role.
        /// </summary>
        public bool ObtenerRolSupervisor(int operador_Id)
        {
            bool retValue = false;
            int i = Funciones.ObtenerWSDisponible();
            if (i != -1)
            {
                try
                {
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i);
                    lm.Timeout = 30000;
                    retValue = lm.ObtenerRolSupervisor(operador_Id, Funciones.GetToken());
                }
                catch { }
            }
            return retValue;
        }

        /// <summary>
        /// The service returns supervisors as Eventos items. Returns null when there is no
        /// endpoint, on failure, or for a null array.
        /// </summary>
        public List<Eventos> ListarSupervisoresArea(int operador_Id)
        {
            List<Eventos> eListaSupervisores = null;
            try
            {
                int i = Funciones.ObtenerWSDisponible();
                if (i != -1)
                {
                    LoggerWSE4.Logger.Logger lm = new LoggerWSE4.Logger.Logger(i);
                    Eventos[] listaSupervisores = lm.ListarSupervisoresArea(operador_Id, Funciones.GetToken());
                    if (listaSupervisores != null)
                    {
                        eListaSupervisores = new List<Eventos>(listaSupervisores);
                    }
                }
            }
            catch (Exception ex)
            {
                Funciones.GuardarError(ex);
            }
            return eListaSupervisores;
        }
    } 
}
