/*
 * Forwards four Sonrisometro service operations. Each method resolves an endpoint index and skips
 * the call when it is -1; otherwise it creates a new Sonrisometro proxy with the index and passes
 * the token from Funciones. Exceptions are logged through Funciones.GuardarError and never reach
 * the caller, so the two insert methods give no sign of success or failure.
 */
using DraveNix; 
using System; 

namespace LoggerClientFacade 
{ 
    public class SonrisometroBO 
    { 
        /// <summary>
        /// Returns null when there is no endpoint or the call throws; otherwise returns the object
        /// the service sends back for the given parameter.
        /// </summary>
        public SonrisometroBE Obtener(SonrisometroBE parametro)
        {
            SonrisometroBE sonrisometroBE = null; 
            try 
            { 
                int i = Funciones.ObtenerWSDisponible(); 
                if (i != -1) 
                { 
                    LoggerWSE4.Sonrisometro.Sonrisometro sonrisometro = new LoggerWSE4.Sonrisometro.Sonrisometro(i); 
                    sonrisometroBE = sonrisometro.Obtener(parametro, Funciones.GetToken()); 
                } 
            } 
            catch (Exception ex) 
            { 
                Funciones.GuardarError(ex);
            }
            return sonrisometroBE;
        } 
		
        /// <summary>
        /// No result or status reaches the caller; errors are only logged, and a missing endpoint
        /// leaves no trace.
        /// </summary>
        public void Insertar(SonrisometroBE parametro) 
        { 
            try 
            { 
                int i = Funciones.ObtenerWSDisponible(); 
                if (i != -1) 
                { 
                    LoggerWSE4.Sonrisometro.Sonrisometro sonrisometro = new LoggerWSE4.Sonrisometro.Sonrisometro(i); 
                    sonrisometro.Insertar(parametro, Funciones.GetToken());
                }
            }
            catch (Exception ex) 
            { 
                Funciones.GuardarError(ex); 
            } 
        }
        /// <summary>
        /// Returns an empty string when there is no endpoint or the call fails.
        /// </summary>
        public string ObtenerRuta() 
        { 
            string ruta = string.Empty; 
            try 
            { 
                int i = Funciones.ObtenerWSDisponible(); 
                if (i != -1) 
                {
                    LoggerWSE4.Sonrisometro.Sonrisometro sonrisometro = new LoggerWSE4.Sonrisometro.Sonrisometro(i); 
                    ruta = sonrisometro.ObtenerRuta(Funciones.GetToken()); 
                } 
            } 
            catch (Exception ex) 
            { 
                Funciones.GuardarError(ex); 
            } 
            return ruta; 
        } 

        /// <summary>
        /// Same handling as Insertar, calling the service's InsertarNoMarca.
        /// </summary>
        public void InsertarNoMarca(SonrisometroBE parametro) 
        { 
            try 
            { 
                int i = Funciones.ObtenerWSDisponible(); 
                if (i != -1) 
                { 
                    LoggerWSE4.Sonrisometro.Sonrisometro sonrisometro = new LoggerWSE4.Sonrisometro.Sonrisometro(i); 
                    sonrisometro.InsertarNoMarca(parametro, Funciones.GetToken());
                }
            }
            catch (Exception ex) 
            { 
                Funciones.GuardarError(ex); 
            } 
        }
    } 
}
