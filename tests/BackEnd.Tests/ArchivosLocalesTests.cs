/*
 * Covers local files under the scratch MAPCampanas folder. These are usage records left open by an
 * earlier session, errors written to MAPErrores.log when no server answers, and lines appended to
 * Telefonia.log.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using DraveNix;
using LoggerClientFacade;
using Xunit;

namespace BackEnd.Tests
{
    public class ArchivosLocalesTests
    {
        public ArchivosLocalesTests()
        {
            Entorno.Preparar();
        }

        [Fact]
        public void CerrarAplicacionesSesionAnterior_marca_fin_renombra_y_borra_lo_ilegible()
        {
            string carpeta = Entorno.Archivo("Login");
            Directory.CreateDirectory(carpeta);
            // Inicio is set an hour back and Fin is left unset, so the record looks like one still
            // open.
            CampanasUso uso = new CampanasUso { HostName = "PC01", Inicio = DateTime.Now.AddHours(-1) };
            using (StreamWriter w = new StreamWriter(Path.Combine(carpeta, "A1.xml")))
            {
                new XmlSerializer(typeof(CampanasUso)).Serialize(w, uso);
            }
            // Text that is not XML cannot be read, so this file is expected to be deleted rather
            // than renamed.
            File.WriteAllText(Path.Combine(carpeta, "B2.xml"), "no es xml");
            // A file that already carries the T% prefix counts as closed and must be left
            // untouched.
            File.WriteAllText(Path.Combine(carpeta, "T%C3.xml"), "cerrado antes");

            Funciones.CerrarAplicacionesSesionAnterior();

            Assert.False(File.Exists(Path.Combine(carpeta, "A1.xml")));
            Assert.False(File.Exists(Path.Combine(carpeta, "B2.xml")));
            Assert.Equal("cerrado antes", File.ReadAllText(Path.Combine(carpeta, "T%C3.xml")));
            // The readable record reappears as T%A1.xml with the same host and with Fin now set.
            using (StreamReader r = new StreamReader(Path.Combine(carpeta, "T%A1.xml")))
            {
                CampanasUso cerrado = (CampanasUso)new XmlSerializer(typeof(CampanasUso)).Deserialize(r);
                Assert.Equal("PC01", cerrado.HostName);
                Assert.NotNull(cerrado.Fin);
            }
        }

        [Fact]
        public void GuardarError_sin_servidor_deja_ambos_errores_en_el_log_local()
        {
            // While no server is reachable, the log must hold the original error with its inner
            // message and also a second entry saying the web services are unavailable.
            using (Entorno.ServidorCaido())
            {
                Funciones.GuardarError(new InvalidOperationException("fallo de prueba", new Exception("causa interna")));
            }

            string log = File.ReadAllText(Entorno.Archivo("MAPErrores.log"));
            Assert.Contains("Message: fallo de prueba", log);
            Assert.Contains("InnerException: causa interna", log);
            Assert.Contains("Message: WebServices no disponibles", log);
        }

        [Fact]
        public void RegistrarLogTelefonia_agrega_al_log_con_LogDetallado()
        {
            // Two separate calls must both end up in the file, so writes append rather than
            // overwrite, each line with a " - " separator.
            new Funciones().RegistrarLogTelefonia("llamada 1");
            new Funciones().RegistrarLogTelefonia("llamada 2");

            string log = File.ReadAllText(Entorno.Archivo("Telefonia.log"));
            Assert.Contains(" - llamada 1", log);
            Assert.Contains(" - llamada 2", log);
        }
    }
}
