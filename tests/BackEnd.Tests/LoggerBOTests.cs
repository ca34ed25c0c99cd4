/*
 * Drives LoggerBO calls against the server data set up through Entorno and checks results as the
 * server returns them. The checks cover operators, null with an "ELnn|" code in the message,
 * counts, strings beginning with OK, and event states. Several tests change server state
 * (attendance, password, read messages, events), and each does so with ids or users used nowhere
 * else in this file except the read-message test.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using DraveNix;
using DraveNix.AutoLogin;
using LoggerClientFacade;
using LoggerClientFacade.Clases;
using Xunit;

namespace BackEnd.Tests
{
    public class LoggerBOTests
    {
        private readonly LoggerBO bo = new LoggerBO();

        public LoggerBOTests()
        {
            Entorno.Preparar();
        }

        /// <summary>
        /// The message is cleared first so that only a code set by ValidarLogin remains, and the
        /// host is always PC-VENTAS-01.
        /// </summary>
        private Operador Login(string usuario, string clave, out string mensaje)
        {
            mensaje = string.Empty;
            return bo.ValidarLogin(new Operador { Usuario = usuario, Clave = clave }, "PC-VENTAS-01", ref mensaje);
        }

        [Fact]
        public void ValidarLogin_devuelve_al_operador_con_sus_campanas_o_el_codigo_del_error()
        {
            string mensaje;
            Operador operador = Login("jperez", "Clave2024", out mensaje);
            Assert.Equal(string.Empty, mensaje);
            Assert.Equal("Juan Perez", operador.NombreOperador);
            // A wrong password gives null and "EL07|", the code IdiomaTests translates into the
            // wrong-password text.
            Assert.Null(Login("jperez", "otra", out mensaje));
            Assert.Equal("EL07|", mensaje);
        }

        [Fact]
        public void La_sesion_se_bloquea_y_la_asistencia_cerrada_impide_volver()
        {
            string mensaje;
            int minutos = 0, nuevos = 0;
            int id = Login("ptorres", "Clave2024", out mensaje).OperadorId;
            // While the session is active the call returns true and fills in a positive minute
            // count; after BloqueoLogger it returns false.
            Assert.True(bo.ObtenerTurnoActivo(id, ref minutos, ref nuevos));
            Assert.True(minutos > 0);

            bo.BloqueoLogger(id, "PC-VENTAS-01");
            Assert.False(bo.ObtenerTurnoActivo(id, ref minutos, ref nuevos));

            // Once attendance is closed for the day, the same login is refused with "EL06|".
            bo.CerrarAsistencia("ptorres", "PC-VENTAS-01");
            Assert.Null(Login("ptorres", "Clave2024", out mensaje));
            Assert.Equal("EL06|", mensaje);
        }

        [Fact]
        public void Refrigerio_puesto_y_anexo_por_operador_o_equipo()
        {
            Assert.Equal(45, bo.ObtenerRefrigerio("40123456"));
            Assert.Equal(101, bo.ObtenerPuestoAsignacion("PC-VENTAS-01"));

            // The extension is stored on the host's equipment record and read back through
            // EquipoBO.
            bo.ActualizarAnexo("PC-VENTAS-01", "2040");
            Assert.Equal("2040", new EquipoBO().ObtenerModulo("PC-VENTAS-01").ExtensionPlataforma);
        }

        [Fact]
        public void Datos_del_operador_su_supervisor_obligaciones_y_accesos()
        {
            Operador operador = bo.ObtenerOperador("40123456");
            Assert.Equal("jperez", operador.Usuario);
            Assert.Equal("rgomez@example.com", bo.ObtenerMailSupervisor(operador.OperadorId).Mail);
            Assert.Equal("VEN", Assert.Single(bo.ObtenerObligacionOperador(operador.OperadorId)).CodCampa);
            Assert.True(bo.ValidarClaveRRHH("40123456", "4321"));

            AutoLoginOperador filtro = new AutoLoginOperador();
            // Only the operator id and application 1 are set on the nested filter objects before
            // listing.
            filtro.Operador.OperadorId = operador.OperadorId;
            filtro.AutoLoginAplicacion.Aplicacion.Id = 1;
            Assert.Equal("VEN_jperez", bo.AutoLoginLoggerListar(filtro).Usuario);

            DraveNix.Restricciones.RestriccionesTipo restricciones = bo.ObtenerRestricciones("PC-VENTAS-01");
            Assert.Equal("C:\\Temp", Assert.Single(restricciones.RutaBorrar).Ruta);
            // BinaryFormatter throws SerializationException for a type not marked serializable, so
            // this line checks that the restrictions can be serialized.
            new BinaryFormatter().Serialize(new MemoryStream(), restricciones);

            Assert.True(bo.ObtenerRolSupervisor(3));
            Assert.Equal("Rosa Gomez", Assert.Single(bo.ListarSupervisoresArea(operador.OperadorId)).Asesor.NombreOperador);
        }

        [Fact]
        public void CambiarClave_deja_entrar_con_la_clave_nueva()
        {
            // The new password is rated first, then changed, and the next login must accept it.
            Assert.Equal("FUERTE", bo.ClaveFortaleza("Nueva#2025"));
            Assert.Equal("OK", bo.CambiarClave("40999000", "Clave2024", "Nueva#2025", "PC-VENTAS-01"));

            string mensaje;
            Assert.NotNull(Login("lsilva", "Nueva#2025", out mensaje));
        }

        [Fact]
        public void CapturaDatos_insertada_queda_pendiente_para_su_equipo()
        {
            bo.CapturaDatosInsertar(new CapturaDatos { ProcesoId = 77, HostName = "PC-CAPTURA" });
            // The pending process id comes back as the string "77" for the host it was inserted
            // for.
            Assert.Equal("77", bo.CapturaDatosObtenerPendiente("PC-CAPTURA"));
        }

        [Fact]
        public void Mensajes_sin_leer_pasan_a_leidos()
        {
            Operador operador = bo.ObtenerOperador("40123456");
            Assert.Contains(bo.MensajesObtener(operador), m => m.Titulo == "Bienvenida");
            Assert.True(bo.MensajesObtenerSinLeer(operador) > 0);

            // After marking all as read, the unread count must drop to 0.
            bo.MensajesActualizarLeidos(operador);

            Assert.Equal(0, bo.MensajesObtenerSinLeer(operador));
        }

        [Fact]
        public void Eventos_se_inician_finalizan_y_los_que_requieren_aprobacion_esperan_al_supervisor()
        {
            const int operador = 4, supervisor = 3;
            // Event 10 starts and finishes directly. Event 20 waits in supervisor 3's pending list
            // until AutorizaInicioEvento is called.
            Assert.StartsWith("OK", bo.RegistroEvento(operador, 10, "PC-VENTAS-01"));
            Assert.StartsWith("OK", bo.FinalizarEvento(operador, 10, "PC-VENTAS-01"));

            Assert.StartsWith("OK", bo.RegistroEvento(operador, 20, "PC-VENTAS-01"));
            Assert.Equal(20, Assert.Single(bo.ListarEventosPendientesSupervisor(supervisor)).IdEvento);
            Assert.StartsWith("OK", bo.AutorizaInicioEvento(supervisor, "40777888", 20, "PC-VENTAS-01"));
        }

        [Fact]
        public void FinalizarEventoAbierto_cierra_el_abierto_pero_no_el_que_requiere_aprobacion_de_fin_o_el_servidor_no_cierra()
        {
            const int operador = 7;
            Assert.StartsWith("OK", bo.RegistroEvento(operador, 10, "PC-VENTAS-01"));
            // While FinalizarEvento calls get a 500, FinalizarEventoAbierto must return false and
            // leave the event at state 0. Once calls pass again, it returns true and the state
            // becomes 4.
            using (Entorno.LoggerQueFallaEn("FinalizarEvento"))
            {
                Assert.False(bo.FinalizarEventoAbierto(operador, "PC-VENTAS-01"));
            }
            Assert.Equal(0, Assert.Single(bo.ListarEventos(operador)).Estado);
            Assert.True(bo.FinalizarEventoAbierto(operador, "PC-VENTAS-01"));
            Assert.Equal(4, Assert.Single(bo.ListarEventos(operador)).Estado);

            // Event 30 cannot be closed this way, so the call returns false.
            Assert.StartsWith("OK", bo.RegistroEvento(operador, 30, "PC-VENTAS-01"));
            Assert.False(bo.FinalizarEventoAbierto(operador, "PC-VENTAS-01"));
        }
    }
}
