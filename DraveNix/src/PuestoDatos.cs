/*
 * Serializable holder of an int PuestoId and six strings, all auto-properties with no logic.
 * Servicio here is a string, not the Servicio class.
 */
using System;

namespace DraveNix
{
    [Serializable]
    public class PuestoDatos
    {
        public int PuestoId { get; set; }
        
        public string Hostname { get; set; }
          
        public string Modulo { get; set; }
         
        public string Switch { get; set; }
         
        public string SwitchPuerto { get; set; }
         
        public string Servicio { get; set; }
         
        public string Area { get; set; }
    }
}
