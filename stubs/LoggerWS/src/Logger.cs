// Stand-in for the back-end Logger web service.
using System;
using System.Configuration;
using System.IO;
using System.Text;
using System.Web.Services;
using DraveNix;

namespace LoggerWS
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class Logger : WebService
    {
        /// <summary>"alert mail|1" checks LoggerPad's launch token, "|0" does not.</summary>
        [WebMethod]
        public string ObtenerRutaLoggerPad(string token)
        {
            return ConfigurationManager.AppSettings["RutaLoggerPad"];
        }

        [WebMethod]
        public Operador ObtenerOperadorLoggerPad(string operadorDNI, string token)
        {
            FichaOperador ficha = Almacen.Operador(f => f.Datos.EmpleadoDni == operadorDNI);
            return ficha == null ? null : ficha.Datos;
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
    }
}
