// Stand-in for the back-end LoggerUpdater web service.
using System.Linq;
using System.Web.Services;
using LoggerUpdaterBE;

namespace LoggerWS
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class LoggerUpdater : WebService
    {
        /// <summary>Task states: P pending; any other state (F finished, X failed) is done.</summary>
        private const string Pendiente = "P";

        private static Tarea Buscar(Tarea oTarea)
        {
            return Almacen.Datos.Tareas.Find(t => t.Codigo == oTarea.Codigo);
        }

        /// <summary>The pending tasks of the seat assigned to the host, with their steps.</summary>
        [WebMethod]
        public Tarea[] ObtenerTareasPendientes(string hostName, string token)
        {
            int puestoId = Almacen.PuestoId(hostName);
            lock (Almacen.Datos)
            {
                return Almacen.Datos.Tareas.Where(t => t.PuestoId == puestoId && t.Estado == Pendiente).ToArray();
            }
        }

        [WebMethod]
        public void ActualizarEstadoTarea(Tarea oTarea, string token)
        {
            lock (Almacen.Datos)
            {
                Buscar(oTarea).Estado = oTarea.Estado;
            }
        }

        [WebMethod]
        public void GuardarResultadoPaso(Tarea oTarea, Paso oPaso, string token)
        {
            lock (Almacen.Datos)
            {
                Buscar(oTarea).Pasos.Find(p => p.Codigo == oPaso.Codigo).Resultado = oPaso.Resultado;
            }
        }

        [WebMethod]
        public Paso[] PasosListar(Tarea oTarea, string token)
        {
            lock (Almacen.Datos)
            {
                return Buscar(oTarea).Pasos.OrderBy(p => p.Orden).ToArray();
            }
        }
    }
}
