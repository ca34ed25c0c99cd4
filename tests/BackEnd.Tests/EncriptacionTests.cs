/*
 * Round-trips text and files through Encryptor: EncryptText and DecryptText on a long string with
 * non-ASCII letters, and Encrypt from one file to another, read back with Decrypt.
 */
using System.IO;
using Encriptacion;
using Xunit;

namespace BackEnd.Tests
{
    public class EncriptacionTests
    {
        [Fact]
        public void EncryptText_y_DecryptText_devuelven_el_texto_original()
        {
            // About 5000 characters plus accented letters, so the round trip must hold both length
            // and non-ASCII text.
            string texto = new string('x', 5000) + " año ñandú";
            string cifrado = Encryptor.EncryptText(texto);

            Assert.NotEqual(texto, cifrado);
            Assert.Equal(texto, Encryptor.DecryptText(cifrado));
        }

        [Fact]
        public void Encrypt_de_un_archivo_lo_lee_Decrypt()
        {
            string origen = Path.GetTempFileName();
            string destino = Path.GetTempFileName();
            File.WriteAllText(origen, "<Campanas>línea 1</Campanas>");

            Encryptor.Encrypt(origen, destino);

            // The ciphertext must differ from the source bytes, and Decrypt must return the text
            // straight from the encrypted file.
            Assert.NotEqual(File.ReadAllBytes(origen), File.ReadAllBytes(destino));
            Assert.Equal("<Campanas>línea 1</Campanas>", Encryptor.Decrypt(destino));
        }
    }
}
