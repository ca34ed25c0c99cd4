/*
 * Exercises Funciones calls that go through the server list in WebServers.xml. These cover
 * settings with fallback defaults, rebuilding the list, picking the first reachable server, and
 * sending errors, versions and messages to the server. Each test that rewrites WebServers.xml
 * first keeps its text and puts it back in finally, or does the rewrite through Entorno's
 * disposables. Later tests and the one-time setup rely on that file.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using LoggerClientFacade;
using Xunit;

namespace BackEnd.Tests
{
    public class FuncionesServidorTests
    {
        public FuncionesServidorTests()
        {
            Entorno.Preparar();
        }

        [Fact]
        public void Un_ajuste_viene_del_servidor_y_sin_el_queda_su_valor_por_defecto()
        {
            // The server answers 60 for this host. With every server unreachable the call must
            // still return, giving 30.
            Assert.Equal(60, Funciones.ObtenerTimeOut("PC-VENTAS-01"));
            using (Entorno.ServidorCaido())
            {
                Assert.Equal(30, Funciones.ObtenerTimeOut("PC-VENTAS-01"));
            }
        }

        [Fact]
        public void GenerarWebServices_escribe_la_lista_del_servidor_o_la_de_WebServiceBase()
        {
            string original = File.ReadAllText("WebServers.xml");
            string baseWS = ConfigurationManager.AppSettings["WebServiceBase"];
            try
            {
                // For a host the server has a list for, server 2's Logger URL comes from that
                // list, and an unknown service name gives an empty string.
                new Funciones().GenerarWebServices("PC-VENTAS-01");
                Assert.Equal("http://ws2.example.com/Logger.asmx", Funciones.ObtenerWebService("2", "Logger"));
                Assert.Equal(string.Empty, Funciones.ObtenerWebService("2", "NoExiste"));

                // For a host with no list, entries are built from the WebServiceBase app setting,
                // checked here through server 3's Funciones.
                new Funciones().GenerarWebServices("PC-SIN-LISTA");
                Assert.Equal(baseWS, Funciones.ObtenerWebService("3", "Funciones"));

                // With the file gone, auto-configuration must report false; after the restore in
                // finally it reports true again.
                File.Delete("WebServers.xml");
                Assert.False(Funciones.ValidarAutoconfiguracion());
            }
            finally
            {
                File.WriteAllText("WebServers.xml", original);
            }
            Assert.True(Funciones.ValidarAutoconfiguracion());
        }

        [Fact]
        public void ObtenerWSDisponible_prueba_los_servidores_en_orden()
        {
            string original = File.ReadAllText("WebServers.xml");
            Assert.Equal(1, Funciones.ObtenerWSDisponible());
            Assert.True(Funciones.VerificarServidores());
            try
            {
                // Only the WebServer1 block gets a closed port. Singleline lets .*? span line
                // breaks, and the lazy match stops at the first closing tag.
                string primeroCaido = Regex.Replace(original, "<WebServer1>.*?</WebServer1>",
                    m => Regex.Replace(m.Value, "http://[^/]+/", "http://127.0.0.1:" + Entorno.PuertoLibre() + "/"), RegexOptions.Singleline);
                File.WriteAllText("WebServers.xml", primeroCaido);
                // With the first server down, the search goes on in order and returns 2.
                Assert.Equal(2, Funciones.ObtenerWSDisponible());
            }
            finally
            {
                File.WriteAllText("WebServers.xml", original);
            }
            using (Entorno.ServidorCaido())
            {
                // With no server reachable, -1 comes back and VerificarServidores is false.
                Assert.Equal(-1, Funciones.ObtenerWSDisponible());
                Assert.False(Funciones.VerificarServidores());
            }
        }

        [Fact]
        public void GuardarError_y_GuardarVersion_llegan_al_log_del_servidor()
        {
            // The GUID marks this run's lines, since the server's log file keeps entries from
            // earlier runs.
            string marca = Guid.NewGuid().ToString("N");
            Funciones.GuardarError(new InvalidOperationException("remoto " + marca, new Exception("interna " + marca)));
            new Funciones().GuardarVersion("LoggerPad", "1.0." + marca, Dns.GetHostName(), Funciones.GetOSName());

            string log = File.ReadAllText(Entorno.Servidor(Path.Combine("Salida", "LoggerWS.log")));
            // The server log is expected to join the message and the inner message with " | ".
            Assert.Contains("remoto " + marca + " | interna " + marca, log);
            Assert.Contains("| Version | " + Dns.GetHostName() + " | LoggerPad | 1.0." + marca, log);
        }

        [Fact]
        public void EnviarMensajeLogger_llega_al_operador_del_filtro()
        {
            string titulo = "Aviso " + Guid.NewGuid().ToString("N");
            // The seven leading nulls are followed by the type, title, body, "30", this host and
            // 6. The message must then show up in the messages of the operator whose document is
            // "40111222".
            new Funciones().EnviarMensajeLogger(null, null, null, null, null, null, null, "INFO", titulo, "Reunion a las 10", "30", Dns.GetHostName(), 6);

            LoggerBO bo = new LoggerBO();
            Assert.Contains(bo.MensajesObtener(bo.ObtenerOperador("40111222")), m => m.Titulo == titulo);
        }
    }
}
