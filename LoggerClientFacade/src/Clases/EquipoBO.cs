/*
 * Calls the Equipo service without letting exceptions reach the caller. Each method gets a server
 * number from Funciones.ObtenerWSDisponible and builds an Equipo proxy for it with the token from
 * Funciones.GetToken. Any exception goes to Funciones.GuardarError. On -1 no call is made and the
 * default result is returned.
 */
using AgenteEntidades;
using System;
using System.Collections.Generic;

namespace LoggerClientFacade.Clases
{
    public class EquipoBO
    {
        public EquipoInfo ObtenerModulo(string HostName)
        {
            // Stays null when no server is available or the call throws, so callers must check for
            // null.
            EquipoInfo oEquipoInfo = null;
            int i = Funciones.ObtenerWSDisponible();
            if (i != -1)
            {
                try
                {
                    LoggerWSE4.Equipo.Equipo eq = new LoggerWSE4.Equipo.Equipo(i);
                    oEquipoInfo = eq.ObtenerModulo(HostName, Funciones.GetToken());
                }
                catch (Exception ex)
                {
                    Funciones.GuardarError(ex);
                }
            }
            return oEquipoInfo;
        }

        public void InsertarSoloEquipo(EquipoInfo oEquipoInfo)
        {
            // Unlike its neighbours, this try also covers ObtenerWSDisponible, so an exception
            // from that lookup is logged instead of thrown to the caller.
            try
            {
                int i = Funciones.ObtenerWSDisponible();
                if (i != -1)
                {
                    LoggerWSE4.Equipo.Equipo eq = new LoggerWSE4.Equipo.Equipo(i);
                    eq.InsertarSoloEquipo(oEquipoInfo, Funciones.GetToken());
                }
            }
            catch (Exception ex)
            {
                Funciones.GuardarError(ex);
            }
        }

        public List<WMIClase> ObtnerWMIClases()
        {
            // Starts as an empty list, so the method never returns null: an unavailable server, a
            // failed call or a null array all give zero items.
            List<WMIClase> lClases = new List<WMIClase>();
            int i = Funciones.ObtenerWSDisponible();
            if (i != -1)
            {
                try
                {
                    LoggerWSE4.Equipo.Equipo eq = new LoggerWSE4.Equipo.Equipo(i);
                    WMIClase[] oClaseArray = eq.ObtnerWMIClases(Funciones.GetToken());
                    if (oClaseArray != null)
                    {
                        lClases = new List<WMIClase>(oClaseArray);
                    }
                }
                catch (Exception ex)
                {
                    Funciones.GuardarError(ex);
                }
            }
            return lClases;
        }
    }
}
