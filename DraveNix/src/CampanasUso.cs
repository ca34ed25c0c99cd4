/*
 * Serializable record that pairs a Campanas with an Operador. It adds a start time, an optional
 * end time, host, user, domain and IP strings, and an optional process ID. TipoLlamada,
 * TipoAplicativo and NombreProceso here are separate strings. They are not read from or written to
 * the nested Campanas, which has properties with the same names. No value is checked or derived.
 */
using System;
using DraveNix;

namespace DraveNix
{
    [Serializable]
    public class CampanasUso
    {
        Campanas _Campana;
        Operador _Operador;
        /// <summary>
        /// Inicio is non-nullable and defaults to DateTime.MinValue. Fin is nullable, so null means
        /// no end value has been set.
        /// </summary>
        DateTime _Inicio;
        DateTime? _Fin;
        string _HostName;
        string _TipoLlamada;
        string _Usuario;
        string _Dominio;
        string _Ip;
        /// <summary>
        /// Nullable, so "no process" is null and stays distinct from an ID of 0.
        /// </summary>
        int? _ProcessID;
        string _TipoAplicativo;
        string _NombreProceso;

        public Campanas Campana
        {
            get
            {
                // Both object getters create an empty instance when the field is null, so Campana
                // and Operador are never null on read. Setting null only makes the next read build
                // a fresh default.
                if (_Campana == null)
                {
                    _Campana = new Campanas();
                }
                return _Campana;
            }

            set
            {
                _Campana = value;
            }
        }

        public Operador Operador
        {
            get
            {
                if (_Operador == null)
                {
                    _Operador = new Operador();
                }
                return _Operador;
            }

            set
            {
                _Operador = value;
            }
        }

        public DateTime Inicio
        {
            get
            {
                return _Inicio;
            }

            set
            {
                _Inicio = value;
            }
        }

        public DateTime? Fin
        {
            get
            {
                return _Fin;
            }

            set
            {
                _Fin = value;
            }
        }

        public string HostName
        {
            get
            {
                return _HostName;
            }

            set
            {
                _HostName = value;
            }
        }

        public string TipoLlamada
        {
            get
            {
                return _TipoLlamada;
            }

            set
            {
                _TipoLlamada = value;
            }
        }

        public string Usuario
        {
            get
            {
                return _Usuario;
            }

            set
            {
                _Usuario = value;
            }
        }

        public string Dominio
        {
            get
            {
                return _Dominio;
            }

            set
            {
                _Dominio = value;
            }
        }

        public string Ip
        {
            get
            {
                return _Ip;
            }

            set
            {
                _Ip = value;
            }
        }

        public int? ProcessID
        {
            get
            {
                return _ProcessID;
            }

            set
            {
                _ProcessID = value;
            }
        }

        public string TipoAplicativo
        {
            get
            {
                return _TipoAplicativo;
            }

            set
            {
                _TipoAplicativo = value;
            }
        }

        public string NombreProceso
        {
            get
            {
                return _NombreProceso;
            }

            set
            {
                _NombreProceso = value;
            }
        }
    }
}
