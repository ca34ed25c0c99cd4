/*
 * Serializable record with an id, a process name, a start time and an optional end time, an
 * integer service code, a host name and a user, each a plain property over a private field.
 */
using System;

namespace AgenteEntidades
{
    [Serializable]
    public class DeslocalizadosLogin
    {
        public DeslocalizadosLogin() { }

        private int deslocalizadoIdField;
        private string _Proceso;
        /// <summary>
        /// Non-nullable, so an unset start reads as DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _Inicio;
        /// <summary>
        /// Nullable: null means no end time has been set, as on a new instance.
        /// </summary>
        private DateTime? _Fin;
        private int _Servicio;
        private string _HostName;
        private string _Usuario;

        public int DeslocalizadoId
        {
            get { return deslocalizadoIdField; }
            set { deslocalizadoIdField = value; }
        }
        public string Proceso
        {
            get { return _Proceso; }
            set { _Proceso = value; }
        }
        public DateTime Inicio
        {
            get { return _Inicio; }
            set { _Inicio = value; }
        }
        public DateTime? Fin
        {
            get { return _Fin; }
            set { _Fin = value; }
        }
        public int Servicio
        {
            get { return _Servicio; }
            set { _Servicio = value; }
        }
        public string HostName
        {
            get { return _HostName; }
            set { _HostName = value; }
        }
        public string Usuario
        {
            get { return _Usuario; }
            set { _Usuario = value; }
        }

        
    }
}
