/*
 * Wraps the updater service's task and step operations. Each method looks up an endpoint index,
 * skips the call when it is -1, and otherwise builds a new LoggerUpdater proxy with it and passes
 * the token from Funciones. Exceptions never reach the caller; they are written to the error log.
 * The list methods start from and fall back to an empty list, so callers never receive null from
 * them.
 */
using System; 
using System.Collections.Generic; 
using LoggerUpdaterBE; 
using LoggerClientFacade.LoggerWSE4.LoggerUpdater; 
 
namespace LoggerClientFacade 
{ 
    public class LoggerUpdaterBO 
    { 
        public List<Tarea> ObtenerTareasPendientes(string HostName) 
        { 
            // Starts as an empty list, so callers can iterate without null checks even when the
            // service is unreachable, throws or returns null.
            List<Tarea> tareasPendientes = new List<Tarea>();
            try
            {
                int i = Funciones.ObtenerWSDisponible();
                if (i != -1)
                {
                    LoggerUpdater lu = new LoggerUpdater(i);
                    Tarea[] oTareaArray = lu.ObtenerTareasPendientes(HostName, Funciones.GetToken());
                    if (oTareaArray != null)
                    {
                        tareasPendientes = new List<Tarea>(oTareaArray);
                    }
                }
            }
            catch (Exception ex)
            {
                Funciones.GuardarError(ex);
            }
            return tareasPendientes;
        }
        /// <summary>
        /// Exceptions are logged; when there is no endpoint, nothing is sent and nothing signals
        /// that.
        /// </summary>
        public void ActualizarEstadoTarea(Tarea oTarea)
        {
            try
            {
                int i = Funciones.ObtenerWSDisponible();
                if (i != -1)
                {
                    LoggerUpdater lu = new LoggerUpdater(i);
                    lu.ActualizarEstadoTarea(oTarea, Funciones.GetToken());
                }
            }
            catch (Exception ex)
            {
                Funciones.GuardarError(ex);
            }
        } 
        /// <summary>
        /// Sends one step's result together with its task; failures are only logged and the caller
        /// gets no status.
        /// </summary>
        public void GuardarResultadoPaso(Tarea oTarea, Paso oPaso) 
        { 
            try 
            { 
                int i = Funciones.ObtenerWSDisponible(); 
                if (i != -1) 
                { 
                    LoggerUpdater lu = new LoggerUpdater(i); 
                    lu.GuardarResultadoPaso(oTarea, oPaso, Funciones.GetToken()); 
                } 
            } 
            catch (Exception ex) 
            { 
                Funciones.GuardarError(ex);
            } 
        }
        public List<Paso> PasosListar(Tarea oTarea)
        {
            // Stays empty when there is no endpoint, on failure, or when the service returns a
            // null array.
            List<Paso> listaPasos = new List<Paso>(); 
            try 
            { 
                int i = Funciones.ObtenerWSDisponible(); 
                if (i != -1) 
                { 
                    LoggerUpdater lu = new LoggerUpdater(i);
                    Paso[] oPasoArray = lu.PasosListar(oTarea, Funciones.GetToken()); 
                    if (oPasoArray != null) 
                    { 
                        listaPasos = new List<Paso>(oPasoArray); 
                    } 
                } 
            } 
            catch (Exception ex) 
            { 
                Funciones.GuardarError(ex);
            } 
            return listaPasos;
        } 
    } 
}
