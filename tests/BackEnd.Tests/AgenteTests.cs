/*
 * Checks the agent process against the server list that Entorno sets up. A Proceso.Procesar run
 * must store this machine's data. A stored module code's prefix must switch
 * Funciones.LoggerPublicoSelsaza. Proceso.ObtenerModulo must fall back to an empty record when
 * MAPAgentConfig.xml is missing. InsertarEquiposServerTemp must move files into the server folder,
 * renamed with the host name in front.
 */
using System;
using System.IO;
using System.Net;
using System.Xml.Serialization;
using AgenteEntidades;
using LoggerClientFacade;
using LoggerClientFacade.Clases;
using ProcesoAgente;
using Xunit;

namespace BackEnd.Tests
{
    public class AgenteTests
    {
        public AgenteTests()
        {
            // This call must come first so the scratch SystemDrive and WebServers.xml exist before
            // any call below.
            Entorno.Preparar();
        }

        [Fact]
        public void Procesar_inserta_los_datos_de_este_equipo_en_el_servidor()
        {
            new Proceso().Procesar();

            // The record is read back by this machine's host name, the key Procesar is expected to
            // store it under.
            EquipoInfo equipo = new EquipoBO().ObtenerModulo(Dns.GetHostName());
            Assert.Equal(Dns.GetHostName(), equipo.HostName);
            // A machine with no assigned module is expected to be stored with code "0".
            Assert.Equal("0", equipo.CodigoModulo);
            Assert.False(string.IsNullOrEmpty(equipo.IP));
            Assert.True(equipo.CapacidadAlmacenamientoTotal > 0);
            Assert.StartsWith(Funciones.GetOSName(), equipo.SistemaOperativo);
            // WMI data are expected for classes 1 and 2, in that order.
            Assert.Equal(new[] { 1, 2 }, equipo.WMIDatos.ConvertAll(w => w.WMIClaseId));
        }

        [Fact]
        public void LoggerPublicoSelsaza_segun_el_prefijo_del_modulo_para_el_pais()
        {
            string host = Dns.GetHostName();
            // InsertarSoloEquipo overwrites this host's record, so the module code prefix decides
            // the result: "32-..." gives true and "40-..." gives false.
            new EquipoBO().InsertarSoloEquipo(new EquipoInfo { HostName = host, CodigoModulo = "32-01-03" });
            Assert.True(Funciones.LoggerPublicoSelsaza());

            new EquipoBO().InsertarSoloEquipo(new EquipoInfo { HostName = host, CodigoModulo = "40-01-03" });
            Assert.False(Funciones.LoggerPublicoSelsaza());
            Assert.StartsWith(Environment.NewLine, Funciones.GetIPAddress(host));
        }

        [Fact]
        public void ObtenerModulo_lee_MAPAgentConfig_o_da_un_equipo_vacio()
        {
            string carpeta = Entorno.Archivo("Tmp");
            Directory.CreateDirectory(carpeta);
            string config = Path.Combine(carpeta, "MAPAgentConfig.xml");
            // File.Delete does not throw when the file is absent, and the folder was created just
            // above, so the file is surely missing for the first call.
            File.Delete(config);
            EquipoInfo equipo = new EquipoInfo { HostName = "antes" };

            new Proceso().ObtenerModulo(ref equipo);
            // With no file, the ref argument is replaced by an empty EquipoInfo, so the "antes"
            // host name is gone.
            Assert.Null(equipo.HostName);

            using (StreamWriter w = new StreamWriter(config))
            {
                // The file is written in the XmlSerializer form that ObtenerModulo is expected to
                // read.
                new XmlSerializer(typeof(EquipoInfo)).Serialize(w, new EquipoInfo { HostName = "PC-01", CodigoModulo = "32-01-09" });
            }
            new Proceso().ObtenerModulo(ref equipo);
            Assert.Equal("32-01-09", equipo.CodigoModulo);
        }

        [Fact]
        public void InsertarEquiposServerTemp_mueve_todo_menos_la_configuracion()
        {
            string temporal = Path.Combine(Entorno.Unidad, "Temporal") + Path.DirectorySeparatorChar;
            string servidor = Path.Combine(Entorno.Unidad, "Servidor") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(temporal);
            Directory.CreateDirectory(servidor);
            File.WriteAllText(temporal + "MAP1.xml", "uno");
            File.WriteAllText(temporal + "MAPAgentConfig.xml", "config");

            new Proceso().InsertarEquiposServerTemp(temporal, servidor);

            // Only MAPAgentConfig.xml may stay in the temporary folder.
            Assert.Equal(new[] { temporal + "MAPAgentConfig.xml" }, Directory.GetFiles(temporal));
            // The moved file gets the host name in front, so "MAP1.xml" becomes "<host>MAP1.xml"
            // in the server folder.
            Assert.Equal("uno", File.ReadAllText(servidor + Dns.GetHostName() + "MAP1.xml"));
        }
    }
}
