using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Encriptacion
{
    public class Encryptor
    {
        public static void Encrypt(string RutaArchivo, string RutaDestino)
        {
            string ClaveEncriptacion = "YOUR_PASSWORD_HERE"; // Clave de encriptación
            using (FileStream inFile = new FileStream(RutaArchivo, FileMode.Open, FileAccess.Read)) // Creamos los objetos FileStream para leer el archivo a encriptar
            using (FileStream EncryptedFile = new FileStream(RutaDestino, FileMode.Create, FileAccess.Write)) // y crear el archivo de destino.
            {
                RijndaelManaged rijndaelManaged = new RijndaelManaged(); // Creamos el objeto para encriptar/desencriptar con Rijndael AES (128, 192 o 256 bits)
                byte[] saltvalue = Encoding.ASCII.GetBytes("YOUR_SALT_HERE"); // Establecemos un valor "salt"
                PasswordDeriveBytes password = new PasswordDeriveBytes(ClaveEncriptacion, saltvalue);// creamos un objeto para crear la clave que se basa en la contraseña y el salt.
                rijndaelManaged.Key = password.GetBytes(rijndaelManaged.KeySize / 8); // Generamos la clave de encriptación/desencriptación
                rijndaelManaged.IV = password.GetBytes(rijndaelManaged.BlockSize / 8);
                byte[] textoPlanoEnBytes = new byte[inFile.Length];// Creamos en array de bytes que contendrá el archivo a encriptar y lo leemos de dichoarchivo.
                inFile.Read(textoPlanoEnBytes, 0, (int)inFile.Length);
                ICryptoTransform Encryptor = rijndaelManaged.CreateEncryptor(); // Creamos el encriptador y establecemos que los datos se escribirán en el archivo de destino.
                CryptoStream criptoStream = new CryptoStream(EncryptedFile, Encryptor, CryptoStreamMode.Write);// y Encriptamos y Escribimos (Write) en el CryptoStream
                criptoStream.Write(textoPlanoEnBytes, 0, textoPlanoEnBytes.Length);
                criptoStream.Close(); inFile.Close(); EncryptedFile.Close();
            }
        }

        public static string Decrypt(string RutaArchivo)
        {
            string ClaveEncriptacion = "YOUR_PASSWORD_HERE"; // Clave de encriptación
            RijndaelManaged rijndaelManaged = new RijndaelManaged(); // Creamos el objeto para desencriptar con Rijndael AES (128, 192 o 256 bits)
            byte[] saltvalue = Encoding.ASCII.GetBytes("YOUR_SALT_HERE"); // Establecemos un valor "salt"
            PasswordDeriveBytes password = new PasswordDeriveBytes(ClaveEncriptacion, saltvalue); // creamos un objeto para crear la clave que se basa en la contraseña y el salt.
            rijndaelManaged.Key = password.GetBytes(rijndaelManaged.KeySize / 8); // Generamos la clave de encriptación/desencriptación
            rijndaelManaged.IV = password.GetBytes(rijndaelManaged.BlockSize / 8);
            ICryptoTransform Decryptor = rijndaelManaged.CreateDecryptor();// Creamos el objeto para desencriptar
            using (FileStream EncryptedFile = new FileStream(RutaArchivo, FileMode.Open, FileAccess.Read))// Creamos un Filestream para leer los datos del archivo a desencriptar
            {
                CryptoStream DesencriptadoStream = new CryptoStream(EncryptedFile, Decryptor, CryptoStreamMode.Read);// y Desencriptamos y leemos (Read) del CryptoStream
                byte[] ArrayBytesRellenarUnArchivoDesencriptado = new byte[EncryptedFile.Length];
                int bytesLeidos = 0, leidos;
                while ((leidos = DesencriptadoStream.Read(ArrayBytesRellenarUnArchivoDesencriptado, bytesLeidos, (int)EncryptedFile.Length - bytesLeidos)) > 0)
                    bytesLeidos += leidos;
                string resultado = new UTF8Encoding().GetString(ArrayBytesRellenarUnArchivoDesencriptado, 0, bytesLeidos);
                DesencriptadoStream.Close(); EncryptedFile.Close();
                return resultado;
            }
        }

        public static string EncryptText(string texto)
        {
            string ClaveEncriptacion = "YOUR_PASSWORD_HERE";
            RijndaelManaged rijndaelManaged = new RijndaelManaged();
            byte[] saltvalue = Encoding.ASCII.GetBytes("YOUR_SALT_HERE");
            PasswordDeriveBytes password = new PasswordDeriveBytes(ClaveEncriptacion, saltvalue);

            rijndaelManaged.Key = password.GetBytes(rijndaelManaged.KeySize / 8);
            rijndaelManaged.IV = password.GetBytes(rijndaelManaged.BlockSize / 8);

            ICryptoTransform Encryptor = rijndaelManaged.CreateEncryptor();

            // Usamos MemoryStream en lugar de FileStream
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream criptoStream = new CryptoStream(memoryStream, Encryptor, CryptoStreamMode.Write);

            byte[] textoPlanoEnBytes = Encoding.UTF8.GetBytes(texto);
            criptoStream.Write(textoPlanoEnBytes, 0, textoPlanoEnBytes.Length);
            criptoStream.FlushFinalBlock();

            // Convertimos el contenido de MemoryStream a una cadena (Base64)
            string textoEncriptado = Convert.ToBase64String(memoryStream.ToArray());

            criptoStream.Close();
            memoryStream.Close();

            return textoEncriptado;
        }

        public static string DecryptText(string textoEncriptado)
        {
            string ClaveEncriptacion = "YOUR_PASSWORD_HERE";
            RijndaelManaged rijndaelManaged = new RijndaelManaged();
            byte[] saltvalue = Encoding.ASCII.GetBytes("YOUR_SALT_HERE");
            PasswordDeriveBytes password = new PasswordDeriveBytes(ClaveEncriptacion, saltvalue);

            rijndaelManaged.Key = password.GetBytes(rijndaelManaged.KeySize / 8);
            rijndaelManaged.IV = password.GetBytes(rijndaelManaged.BlockSize / 8);

            ICryptoTransform Decryptor = rijndaelManaged.CreateDecryptor();

            // Convertimos el texto desde Base64 a un arreglo de bytes
            byte[] textoEncriptadoEnBytes = Convert.FromBase64String(textoEncriptado);

            // Usamos MemoryStream en lugar de FileStream
            MemoryStream memoryStream = new MemoryStream(textoEncriptadoEnBytes);
            byte[] resultadoBytes = new byte[textoEncriptadoEnBytes.Length];

            CryptoStream criptoStream = new CryptoStream(memoryStream, Decryptor, CryptoStreamMode.Read);
            int bytesLeidos = 0, leidos;
            while ((leidos = criptoStream.Read(resultadoBytes, bytesLeidos, resultadoBytes.Length - bytesLeidos)) > 0)
                bytesLeidos += leidos;

            string resultado = new UTF8Encoding().GetString(resultadoBytes, 0, bytesLeidos);

            criptoStream.Close();
            memoryStream.Close();

            return resultado;
        }
    }




}
