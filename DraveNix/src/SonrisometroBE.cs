/*
 * Serializable record linking three Operador roles (Operador, Supervisor, Jefe) to a Fecha, a
 * Respuesta string, a Hostname and a TurnoInicio to TurnoFin pair.
 */
using System;

namespace DraveNix
{
    [Serializable]
    public class SonrisometroBE
    {
        int _Id;
        Operador _Operador;
        DateTime _Fecha;
        string _Respuesta;
        Operador _Supervisor;
        Operador _Jefe;
        string _Hostname;
        DateTime _TurnoInicio;

        /// <summary>
        /// The public name is ID while the field is _Id; both refer to the same int.
        /// </summary>
        public int ID
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public Operador Operador
        {
            get
            {
                // Each of the three Operador getters creates its own empty Operador when the field
                // is null. The roles therefore never share an instance unless the caller assigns
                // the same object to more than one.
                if (_Operador == null)
                {
                    _Operador = new Operador();
                }
                return _Operador;
            }
            set { _Operador = value; }
        }

        public DateTime Fecha
        {
            get { return _Fecha; }
            set { _Fecha = value; }
        }

        public string Respuesta
        {
            get { return _Respuesta; }
            set { _Respuesta = value; }
        }

        public Operador Supervisor
        {
            get
            {
                if (_Supervisor == null)
                {
                    _Supervisor = new Operador();
                }
                return _Supervisor;
            }
            set { _Supervisor = value; }
        }

        public Operador Jefe
        {
            get
            {
                if (_Jefe == null)
                {
                    _Jefe = new Operador();
                }
                return _Jefe;
            }
            set { _Jefe = value; }
        }

        public string Hostname
        {
            get
            {
                return _Hostname;
            }

            set
            {
                _Hostname = value;
            }
        }

        public DateTime TurnoInicio
        {
            get
            {
                return _TurnoInicio;
            }

            set
            {
                _TurnoInicio = value;
            }
        }

        /// <summary>
        /// Auto-property; like TurnoInicio it defaults to DateTime.MinValue, and nothing checks
        /// that it comes after TurnoInicio.
        /// </summary>
        public DateTime TurnoFin { get; set; }
    }
}
