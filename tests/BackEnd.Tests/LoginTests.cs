/*
 * Checks that login still returns campaigns when no server is reachable, reading them from
 * encrypted XML files on the scratch drive. The per-user file under OffLine serves ValidarLogin,
 * and Plataformas.xml serves ValidarLoginIdioma for a user without such a file.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml.Serialization;
using DraveNix;
using Encriptacion;
using LoggerClientFacade;
using Xunit;

namespace BackEnd.Tests
{
    public class LoginTests
    {
        public LoginTests()
        {
            Entorno.Preparar();
        }

        /// <summary>
        /// The file is built as XmlSerializer output of a Campanas list with only NomApp set, then
        /// encrypted with EncryptText. The folder is created here because Entorno does not create
        /// OffLine.
        /// </summary>
        private static void EscribirCampanasCifradas(string ruta, params string[] nombres)
        {
            List<Campanas> campanas = new List<Campanas>();
            foreach (string nombre in nombres)
            {
                campanas.Add(new Campanas { NomApp = nombre });
            }
            StringWriter xml = new StringWriter();
            new XmlSerializer(typeof(List<Campanas>)).Serialize(xml, campanas);
            Directory.CreateDirectory(Path.GetDirectoryName(ruta));
            File.WriteAllText(ruta, Encryptor.EncryptText(xml.ToString()));
        }

        [Fact]
        public void Login_sin_servidor_toma_las_campanas_del_archivo_cifrado()
        {
            EscribirCampanasCifradas(Entorno.Archivo(Path.Combine("OffLine", "jperez.xml")), "Ventas", "Cobranzas");
            EscribirCampanasCifradas(Entorno.Archivo("Plataformas.xml"), "Plataforma");
            string mensaje = string.Empty;
            string mensajeIdioma = string.Empty;
            Operador propio, general;

            using (Entorno.ServidorCaido())
            {
                // Both calls run while every server is unreachable. The second user has no OffLine
                // file, so its campaigns come from Plataformas.xml.
                propio = new LoggerBO().ValidarLogin(new Operador { Usuario = "jperez" }, Dns.GetHostName(), ref mensaje);
                general = new LoggerBO().ValidarLoginIdioma(new Operador { Usuario = "otro" }, Dns.GetHostName(), ref mensajeIdioma);
            }

            // The message carries "$WEBSERVERDOWN$", yet an operator still comes back, with
            // campaigns in the order they were written.
            Assert.Equal("$WEBSERVERDOWN$", mensaje);
            Assert.Equal(new[] { "Ventas", "Cobranzas" }, propio.Aplicaciones.ConvertAll(c => c.NomApp));
            Assert.Equal("$WEBSERVERDOWN$", mensajeIdioma);
            Assert.Equal("Plataforma", Assert.Single(general.Aplicaciones).NomApp);
        }
    }
}
