/*
 * Client proxy for the LoggerUpdater service. One call lists a host's pending Tarea items, one
 * lists a task's Paso items, and two send a task's state or a step's result back. Each method is a
 * single Invoke with the token last, and the array casts do not turn a null result into an empty
 * array.
 */
using LoggerUpdaterBE;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace LoggerClientFacade.LoggerWSE4.LoggerUpdater
{
    /// <summary>
    /// Client proxy of the LoggerUpdater web service.
    /// </summary>
    [WebServiceBinding(Namespace = "http://tempuri.org/")]
    public class LoggerUpdater : ServicioWeb
    {
        public LoggerUpdater(int servidorId) : base(servidorId, "LoggerUpdater") { }

        [SoapDocumentMethod]
        public Tarea[] ObtenerTareasPendientes(string hostName, string token) { return (Tarea[])Invoke("ObtenerTareasPendientes", new object[] { hostName, token })[0]; }

        [SoapDocumentMethod]
        public void ActualizarEstadoTarea(Tarea oTarea, string token) { Invoke("ActualizarEstadoTarea", new object[] { oTarea, token }); }

        [SoapDocumentMethod]
        public void GuardarResultadoPaso(Tarea oTarea, Paso oPaso, string token) { Invoke("GuardarResultadoPaso", new object[] { oTarea, oPaso, token }); }

        [SoapDocumentMethod]
        public Paso[] PasosListar(Tarea oTarea, string token) { return (Paso[])Invoke("PasosListar", new object[] { oTarea, token })[0]; }
    }
}
