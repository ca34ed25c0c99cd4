// Stand-in for the back-end Logger web service.
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.Services;
using DraveNix;
using DraveNix.AutoLogin;
using DraveNix.Restricciones;

namespace LoggerWS
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class Logger : WebService
    {
        // Event states: 0 started, 1 start awaiting approval, 2 started with approval,
        // 3 end awaiting approval, 4 finished, 5 start rejected.
        private static readonly string[] EstadosEvento = { "Iniciado", "Pendiente de inicio", "Iniciado con aprobacion", "Pendiente de fin", "Finalizado", "Rechazado" };

        #region Sesion

        /// <summary>
        /// The operator by user and key, with its campaigns and an empty message; otherwise no
        /// operator and an ELnn code. A login opens the operator's session on that host.
        /// </summary>
        [WebMethod]
        public Operador ValidarLogin(Operador oOperador, string hostName, ref string mensaje, string token)
        {
            lock (Almacen.Datos)
            {
                FichaOperador ficha = Almacen.Datos.Operadores.Find(f => f.Datos.Usuario == oOperador.Usuario);
                mensaje = ficha == null ? "EL09|" : !ficha.Activo ? "EL08|" : ficha.Datos.Clave != oOperador.Clave ? "EL07|" : ficha.AsistenciaCerrada ? "EL06|" : string.Empty;
                if (mensaje.Length > 0)
                {
                    return null;
                }
                ficha.Host = hostName;
                ficha.Sesion = "A";
                return ficha.Publico();
            }
        }

        [WebMethod]
        public Operador ValidarLoginIdioma(Operador oOperador, string hostName, ref string mensaje, string token)
        {
            return ValidarLogin(oOperador, hostName, ref mensaje, token);
        }

        [WebMethod]
        public void CerrarAsistencia(string usuario, string hostName, string token)
        {
            Almacen.Operador(f => f.Datos.Usuario == usuario).AsistenciaCerrada = true;
        }

        [WebMethod]
        public void CerrarLogger(int operadorId, string hostName, string token)
        {
            Almacen.OperadorPorId(operadorId).Sesion = "C";
        }

        [WebMethod]
        public void BloqueoLogger(int operadorId, string hostName, string token)
        {
            Almacen.OperadorPorId(operadorId).Sesion = "B";
        }

        /// <summary>
        /// On while the session is active, the attendance open and the time within the shift.
        /// </summary>
        [WebMethod]
        public bool ObtenerTurnoActivo(int operadorId, ref int minFinTurno, string token, ref int mensajesNuevos)
        {
            FichaOperador ficha = Almacen.OperadorPorId(operadorId);
            int ahora = (int)DateTime.Now.TimeOfDay.TotalMinutes;
            minFinTurno = ficha.TurnoFin - ahora;
            mensajesNuevos = ficha.Mensajes.Count(m => m.Leido != "1");
            return ficha.Sesion == "A" && !ficha.AsistenciaCerrada && ahora >= ficha.TurnoInicio && ahora < ficha.TurnoFin;
        }

        [WebMethod]
        public int ObtenerRefrigerio(string operadorDNI, string token)
        {
            return Almacen.OperadorPorDni(operadorDNI).Refrigerio;
        }

        [WebMethod]
        public int ObtenerPuestoAsignacion(string hostName, string token)
        {
            return Almacen.PuestoId(hostName);
        }

        /// <summary>The extension of the host's equipment record.</summary>
        [WebMethod]
        public void ActualizarAnexo(string hostName, string anexo, string token)
        {
            lock (Almacen.Datos)
            {
                Almacen.Datos.Equipos.Find(e => e.HostName == hostName).ExtensionPlataforma = anexo;
            }
        }

        #endregion

        #region Operador

        [WebMethod]
        public Operador ObtenerOperador(string operadorDNI, string token)
        {
            FichaOperador ficha = Almacen.OperadorPorDni(operadorDNI);
            return ficha == null ? null : ficha.Publico();
        }

        [WebMethod]
        public Operador ObtenerMailSupervisor(int operadorId, string token)
        {
            int supervisorId = Almacen.OperadorPorId(operadorId).SupervisorId;
            FichaOperador supervisor = Almacen.Operador(f => f.Datos.OperadorId == supervisorId);
            return supervisor == null ? null : supervisor.Publico();
        }

        [WebMethod]
        public Campanas[] ObtenerObligacionOperador(int operadorId, string token)
        {
            return Almacen.OperadorPorId(operadorId).Obligaciones.ToArray();
        }

        [WebMethod]
        public bool ValidarClaveRRHH(string dni, string clave, string token)
        {
            FichaOperador ficha = Almacen.OperadorPorDni(dni);
            return ficha != null && ficha.ClaveRRHH == clave;
        }

        /// <summary>The operator's stored login for that application, while in force.</summary>
        [WebMethod]
        public AutoLoginOperador AutoLoginLoggerListar(AutoLoginOperador oAutoLoginOperador, string token)
        {
            return Almacen.Datos.AutoLogin.Find(a => a.Operador.OperadorId == oAutoLoginOperador.Operador.OperadorId
                && a.AutoLoginAplicacion.Aplicacion.Id == oAutoLoginOperador.AutoLoginAplicacion.Aplicacion.Id
                && a.FechaInicio <= DateTime.Now && DateTime.Now <= a.FechaFin) ?? new AutoLoginOperador();
        }

        /// <summary>The active restrictions for a host with a seat; none for any other host.</summary>
        [WebMethod]
        public RestriccionesTipo ObtenerRestricciones(string hostName, string token)
        {
            if (Almacen.PuestoId(hostName) == -1)
            {
                return new RestriccionesTipo();
            }
            return Almacen.Datos.Restricciones.Find(r => r.Estado == "A") ?? new RestriccionesTipo();
        }

        [WebMethod]
        public bool ObtenerRolSupervisor(int operadorId, string token)
        {
            return Almacen.OperadorPorId(operadorId).Supervisor;
        }

        /// <summary>One entry per supervisor of the operator's area, the supervisor in Asesor.</summary>
        [WebMethod]
        public Eventos[] ListarSupervisoresArea(int operadorId, string token)
        {
            int? area = Almacen.OperadorPorId(operadorId).Datos.AreaCodigo;
            lock (Almacen.Datos)
            {
                return Almacen.Datos.Operadores.Where(f => f.Supervisor && f.Datos.AreaCodigo == area)
                    .Select(f => new Eventos { Asesor = f.Publico(), Descripcion = f.Datos.NombreOperador }).ToArray();
            }
        }

        #endregion

        #region Clave

        /// <summary>DEBIL under 8 characters, FUERTE with three of lower, upper, digit and symbol, else MEDIA.</summary>
        [WebMethod]
        public string ClaveFortaleza(string clave, string token)
        {
            if (string.IsNullOrEmpty(clave) || clave.Length < 8)
            {
                return "DEBIL";
            }
            int clases = (clave.Any(char.IsLower) ? 1 : 0) + (clave.Any(char.IsUpper) ? 1 : 0)
                + (clave.Any(char.IsDigit) ? 1 : 0) + (clave.Any(c => !char.IsLetterOrDigit(c)) ? 1 : 0);
            return clases >= 3 ? "FUERTE" : "MEDIA";
        }

        /// <summary>OK when the old key matches and the new one is not weak.</summary>
        [WebMethod]
        public string CambiarClave(string dni, string claveAnterior, string claveNueva, string hostName, string token)
        {
            lock (Almacen.Datos)
            {
                FichaOperador ficha = Almacen.OperadorPorDni(dni);
                if (ficha == null)
                {
                    return "EL09|";
                }
                if (ficha.Datos.Clave != claveAnterior)
                {
                    return "EL07|";
                }
                string fortaleza = ClaveFortaleza(claveNueva, token);
                if (fortaleza == "DEBIL")
                {
                    return fortaleza;
                }
                ficha.Datos.Clave = claveNueva;
                return "OK";
            }
        }

        #endregion

        #region CapturaDatos

        /// <summary>The process id of the host's first pending capture, as text; none when nothing is pending.</summary>
        [WebMethod]
        public string CapturaDatosObtenerPendiente(string hostName, string token)
        {
            lock (Almacen.Datos)
            {
                CapturaDatos captura = Almacen.Datos.Capturas.Find(c => c.HostName == hostName);
                return captura == null ? null : captura.ProcesoId.ToString();
            }
        }

        [WebMethod]
        public void CapturaDatosInsertar(CapturaDatos oCapturaDatos, string token)
        {
            lock (Almacen.Datos)
            {
                Almacen.Datos.Capturas.Add(oCapturaDatos);
            }
        }

        #endregion

        #region Mensajes

        /// <summary>No mail server runs here: each mail is a file in the outbox folder.</summary>
        [WebMethod]
        public void SendMail(string[] to, string[] cc, string subject, string body, string token)
        {
            StringBuilder correo = new StringBuilder();
            correo.AppendLine("To: " + string.Join("; ", to ?? new string[0]));
            correo.AppendLine("Cc: " + string.Join("; ", cc ?? new string[0]));
            correo.AppendLine("Subject: " + subject);
            correo.AppendLine();
            correo.Append(body);
            string archivo = Path.Combine(Almacen.Ruta("CarpetaCorreo"), DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + Guid.NewGuid().ToString("N") + ".eml");
            File.WriteAllText(archivo, correo.ToString());
        }

        [WebMethod]
        public Mensajeria[] MensajesObtener(Operador oOperador, string token)
        {
            lock (Almacen.Datos)
            {
                return Almacen.OperadorPorId(oOperador.OperadorId).Mensajes.ToArray();
            }
        }

        [WebMethod]
        public int MensajesObtenerSinLeer(Operador oOperador, string token)
        {
            lock (Almacen.Datos)
            {
                return Almacen.OperadorPorId(oOperador.OperadorId).Mensajes.Count(m => m.Leido != "1");
            }
        }

        [WebMethod]
        public void MensajesActualizarLeidos(Operador oOperador, string token)
        {
            lock (Almacen.Datos)
            {
                foreach (Mensajeria mensaje in Almacen.OperadorPorId(oOperador.OperadorId).Mensajes.Where(m => m.Leido != "1"))
                {
                    mensaje.Leido = "1";
                    mensaje.FechaLectura = DateTime.Now;
                }
            }
        }

        #endregion

        #region Eventos

        private static Eventos Evento(int operadorId, int incidenciaCodigo, params int[] estados)
        {
            return Almacen.Datos.Eventos.Find(e => e.Asesor.OperadorId == operadorId && e.IdEvento == incidenciaCodigo && estados.Contains(e.Estado.Value));
        }

        private static void CambiarEstado(Eventos evento, int estado)
        {
            evento.Estado = estado;
            evento.EstadoDescripcion = EstadosEvento[estado];
        }

        private static Eventos[] Listar(Func<Eventos, bool> condicion)
        {
            lock (Almacen.Datos)
            {
                return Almacen.Datos.Eventos.Where(condicion).ToArray();
            }
        }

        [WebMethod]
        public Eventos[] ListarEventos(int operadorId, string token)
        {
            return Listar(e => e.Asesor.OperadorId == operadorId);
        }

        /// <summary>The events awaiting approval of the operators of a supervisor's area.</summary>
        [WebMethod]
        public Eventos[] ListarEventosPendientesSupervisor(int operadorId, string token)
        {
            int? area = Almacen.OperadorPorId(operadorId).Datos.AreaCodigo;
            return Listar(e => (e.Estado == 1 || e.Estado == 3) && e.Asesor.AreaCodigo == area && e.Asesor.OperadorId != operadorId);
        }

        /// <summary>The operator's own events awaiting approval.</summary>
        [WebMethod]
        public Eventos[] ListarEventosPendientesNoSupervisor(int operadorId, string token)
        {
            return Listar(e => (e.Estado == 1 || e.Estado == 3) && e.Asesor.OperadorId == operadorId);
        }

        /// <summary>
        /// Starts the event, or leaves it waiting for a supervisor when its catalogue entry needs
        /// approval to start. One open event at a time.
        /// </summary>
        [WebMethod]
        public string RegistroEvento(int operadorId, int incidenciaCodigo, string hostName, string token)
        {
            lock (Almacen.Datos)
            {
                Eventos incidencia = Almacen.Datos.Incidencias.Find(i => i.IdEvento == incidenciaCodigo);
                if (incidencia == null)
                {
                    return "ER|Evento desconocido";
                }
                if (Almacen.Datos.Eventos.Exists(e => e.Asesor.OperadorId == operadorId && e.Estado < 4))
                {
                    return "NO|Ya tiene un evento abierto";
                }
                Eventos evento = new Eventos
                {
                    IdEvento = incidenciaCodigo,
                    Descripcion = incidencia.Descripcion,
                    RequiereAprobacionInicio = incidencia.RequiereAprobacionInicio,
                    RequiereAprobacionFin = incidencia.RequiereAprobacionFin,
                    Hostname = hostName,
                    Asesor = Almacen.OperadorPorId(operadorId).Publico()
                };
                if (incidencia.RequiereAprobacionInicio)
                {
                    CambiarEstado(evento, 1);
                }
                else
                {
                    evento.FechaInicio = DateTime.Now;
                    CambiarEstado(evento, 0);
                }
                Almacen.Datos.Eventos.Add(evento);
                return "OK|" + evento.EstadoDescripcion;
            }
        }

        /// <summary>Ends a started event, or leaves it waiting for a supervisor when its end needs approval.</summary>
        [WebMethod]
        public string FinalizarEvento(int operadorId, int incidenciaCodigo, string hostName, string token)
        {
            lock (Almacen.Datos)
            {
                Eventos evento = Evento(operadorId, incidenciaCodigo, 0, 2);
                if (evento == null)
                {
                    return "NO|No tiene ese evento iniciado";
                }
                if (evento.RequiereAprobacionFin)
                {
                    CambiarEstado(evento, 3);
                }
                else
                {
                    evento.FechaFin = DateTime.Now;
                    CambiarEstado(evento, 4);
                }
                return "OK|" + evento.EstadoDescripcion;
            }
        }

        /// <summary>A supervisor moves an operator's event from one state to the next.</summary>
        private static string Decidir(int supervisorId, string dniOperador, int incidenciaCodigo, int desde, int hasta, string tipo)
        {
            lock (Almacen.Datos)
            {
                FichaOperador supervisor = Almacen.OperadorPorId(supervisorId);
                FichaOperador operador = Almacen.OperadorPorDni(dniOperador);
                if (!supervisor.Supervisor || operador == null)
                {
                    return "ER|No autorizado";
                }
                Eventos evento = Evento(operador.Datos.OperadorId, incidenciaCodigo, desde);
                if (evento == null)
                {
                    return "NO|No hay evento pendiente";
                }
                if (hasta == 2)
                {
                    evento.FechaInicio = DateTime.Now;
                }
                else if (hasta == 4)
                {
                    evento.FechaFin = DateTime.Now;
                }
                evento.TipoAutorizacion = tipo + " " + supervisor.Datos.Usuario;
                CambiarEstado(evento, hasta);
                return "OK|" + evento.EstadoDescripcion;
            }
        }

        [WebMethod]
        public string AutorizaInicioEvento(int supervisorId, string dniOperador, int incidenciaCodigo, string hostName, string token)
        {
            return Decidir(supervisorId, dniOperador, incidenciaCodigo, 1, 2, "Inicio autorizado por");
        }

        [WebMethod]
        public string AutorizaFinEvento(int supervisorId, string dniOperador, int incidenciaCodigo, string hostName, string token)
        {
            return Decidir(supervisorId, dniOperador, incidenciaCodigo, 3, 4, "Fin autorizado por");
        }

        [WebMethod]
        public string RechazaInicioEvento(int supervisorId, string dniOperador, int incidenciaCodigo, string hostName, string token)
        {
            return Decidir(supervisorId, dniOperador, incidenciaCodigo, 1, 5, "Inicio rechazado por");
        }

        /// <summary>A rejected end leaves the event started.</summary>
        [WebMethod]
        public string RechazaFinEvento(int supervisorId, string dniOperador, int incidenciaCodigo, string hostName, string token)
        {
            return Decidir(supervisorId, dniOperador, incidenciaCodigo, 3, 2, "Fin rechazado por");
        }

        #endregion

        #region LoggerPad

        /// <summary>"alert mail|1" checks LoggerPad's launch token, "|0" does not.</summary>
        [WebMethod]
        public string ObtenerRutaLoggerPad(string token)
        {
            return ConfigurationManager.AppSettings["RutaLoggerPad"];
        }

        [WebMethod]
        public Operador ObtenerOperadorLoggerPad(string operadorDNI, string token)
        {
            return ObtenerOperador(operadorDNI, token);
        }

        [WebMethod]
        public int LoggerPadActualizar(int operadorId, string texto, string token)
        {
            Almacen.OperadorPorId(operadorId).Texto = texto;
            return 0;
        }

        [WebMethod]
        public string LoggerPadObtener(int operadorId, string token)
        {
            return Almacen.OperadorPorId(operadorId).Texto;
        }

        #endregion
    }
}
