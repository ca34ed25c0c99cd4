// Stand-in for the back-end Equipo web service.
using System.Web.Services;
using AgenteEntidades;

namespace LoggerWS
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class Equipo : WebService
    {
        /// <summary>The record last inserted for that host, or none.</summary>
        [WebMethod]
        public EquipoInfo ObtenerModulo(string hostName, string token)
        {
            lock (Almacen.Datos)
            {
                return Almacen.Datos.Equipos.Find(e => e.HostName == hostName);
            }
        }

        /// <summary>Stores the record by host name, replacing the host's previous one.</summary>
        [WebMethod]
        public void InsertarSoloEquipo(EquipoInfo oEquipoInfo, string token)
        {
            lock (Almacen.Datos)
            {
                Almacen.Datos.Equipos.RemoveAll(e => e.HostName == oEquipoInfo.HostName);
                Almacen.Datos.Equipos.Add(oEquipoInfo);
            }
        }

        [WebMethod]
        public WMIClase[] ObtnerWMIClases(string token)
        {
            return Almacen.Datos.WMIClases.ToArray();
        }
    }
}
