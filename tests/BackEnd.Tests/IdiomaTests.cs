/*
 * Checks translation against an XML language file written to a new temp file for each test.
 * InterpretarMensajesLoginLogger turns "code|args" login messages into text in the chosen
 * language. ObtenerTextoIdioma_ and ObtenerTextoIdioma each read one entry, and they differ when
 * the entry is missing.
 */
using System;
using System.IO;
using LoggerClientFacade;
using Xunit;

namespace BackEnd.Tests
{
    public class IdiomaTests
    {
        private readonly string archivo = Path.GetTempFileName();

        public IdiomaTests()
        {
            // Each entry holds es and en children, and {0}, {1} and {2} are filled from the fields
            // after the code.
            File.WriteAllText(archivo,
                "<idioma>" +
                "<mUsuarioBloqueado><es>Usuario {0} bloqueado de {1} a {2}</es><en>User {0} locked from {1} to {2}</en></mUsuarioBloqueado>" +
                "<mClaveIncorrecta><es>Clave incorrecta</es><en>Wrong password</en></mClaveIncorrecta>" +
                "<mErrorRRHH><es>Error RRHH {0}</es><en>HR error {0}</en></mErrorRRHH>" +
                "<mErrorGAP2><es>Error GAP 2</es><en>GAP error 2</en></mErrorGAP2>" +
                "</idioma>");
        }

        [Fact]
        public void InterpretarMensajesLoginLogger_traduce_cada_codigo_al_idioma()
        {
            // The three fields after EL01 fill the blocked-user text in order: user, then start
            // and end time.
            string mensaje = "EL01|jperez|08:00|09:00";
            Funciones.InterpretarMensajesLoginLogger(archivo, "en", ref mensaje);
            Assert.Equal("User jperez locked from 08:00 to 09:00", mensaje);

            // A code with an empty argument list still maps, here to the wrong-password text.
            mensaje = "EL07|";
            Funciones.InterpretarMensajesLoginLogger(archivo, "es", ref mensaje);
            Assert.Equal("Clave incorrecta", mensaje);

            mensaje = "EL04|123";
            Funciones.InterpretarMensajesLoginLogger(archivo, "es", ref mensaje);
            Assert.Equal("Error RRHH 123", mensaje);

            // EL10 with 2 yields the mErrorGAP2 text. The next test shows that EL10|9, which has
            // no matching entry in the file, is left as it is.
            mensaje = "EL10|2";
            Funciones.InterpretarMensajesLoginLogger(archivo, "en", ref mensaje);
            Assert.Equal("GAP error 2", mensaje);
        }

        [Fact]
        public void InterpretarMensajesLoginLogger_deja_igual_lo_que_no_conoce()
        {
            string mensaje = "EL10|9";
            Funciones.InterpretarMensajesLoginLogger(archivo, "es", ref mensaje);
            Assert.Equal("EL10|9", mensaje);

            // Text without a code passes through unchanged.
            mensaje = "Bienvenido";
            Funciones.InterpretarMensajesLoginLogger(archivo, "es", ref mensaje);
            Assert.Equal("Bienvenido", mensaje);
        }

        [Fact]
        public void ObtenerTextoIdioma_y_su_variante_XPath_ante_un_campo_ausente()
        {
            Assert.Equal("Wrong password", Funciones.ObtenerTextoIdioma_(archivo, "mClaveIncorrecta", "en"));
            // For a missing field ObtenerTextoIdioma_ returns an empty string, while
            // ObtenerTextoIdioma throws InvalidOperationException.
            Assert.Equal(string.Empty, Funciones.ObtenerTextoIdioma_(archivo, "mNoExiste", "en"));
            Assert.Throws<InvalidOperationException>(() => Funciones.ObtenerTextoIdioma(archivo, "mNoExiste", "en"));
        }
    }
}
