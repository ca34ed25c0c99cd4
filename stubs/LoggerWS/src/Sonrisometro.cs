// Stand-in for the back-end Sonrisometro (smile survey) web service.
using System.Configuration;
using System.Web.Services;
using DraveNix;

namespace LoggerWS
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class Sonrisometro : WebService
    {
        /// <summary>The operator's answer for that date, or none.</summary>
        [WebMethod]
        public SonrisometroBE Obtener(SonrisometroBE parametro, string token)
        {
            lock (Almacen.Datos)
            {
                return Almacen.Datos.Sonrisas.Find(s => s.Operador.OperadorId == parametro.Operador.OperadorId && s.Fecha.Date == parametro.Fecha.Date);
            }
        }

        /// <summary>Stores the operator's answer for the date, replacing an earlier one.</summary>
        [WebMethod]
        public void Insertar(SonrisometroBE parametro, string token)
        {
            lock (Almacen.Datos)
            {
                Almacen.Datos.Sonrisas.RemoveAll(s => s.Operador.OperadorId == parametro.Operador.OperadorId && s.Fecha.Date == parametro.Fecha.Date);
                Almacen.Datos.Sonrisas.Add(parametro);
            }
        }

        /// <summary>Stores that the operator gave no answer: a record without Respuesta.</summary>
        [WebMethod]
        public void InsertarNoMarca(SonrisometroBE parametro, string token)
        {
            parametro.Respuesta = null;
            Insertar(parametro, token);
        }

        [WebMethod]
        public string ObtenerRuta(string token)
        {
            return ConfigurationManager.AppSettings["RutaSonrisometro"];
        }
    }
}
