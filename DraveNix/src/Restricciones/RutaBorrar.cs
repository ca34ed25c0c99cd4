/*
 * Serializable entry with an optional RutaId, Descripcion and Ruta strings, and a
 * RestriccionesTipo that is created when first read.
 */
using DraveNix.Restricciones;
using System;

namespace DraveNix.Restricciones
{
    [Serializable]
    public class RutaBorrar
    {
        int? _RutaId;
        string _Descripcion;
        string _Ruta;

        RestriccionesTipo _RestriccionesTipo;
        /// <summary>
        /// With this constructor the RestriccionesTipo is created only if something reads the
        /// property, and it then has TipoId null.
        /// </summary>
        public RutaBorrar() { }

        public RutaBorrar(int RestriccionesTipoId)
        {
            // Example: new RutaBorrar(5) builds a new RestriccionesTipo with TipoId 5. That
            // object's RutaBorrar list starts empty and does not include this entry.
            RestriccionesTipo.TipoId = RestriccionesTipoId;
        }

        public int? RutaId
        {
            get
            {
                return _RutaId;
            }

            set
            {
                _RutaId = value;
            }
        }

        public string Descripcion
        {
            get
            {
                return _Descripcion;
            }

            set
            {
                _Descripcion = value;
            }
        }

        public string Ruta
        {
            get
            {
                return _Ruta;
            }

            set
            {
                _Ruta = value;
            }
        }

        public RestriccionesTipo RestriccionesTipo
        {
            get
            {
                if (_RestriccionesTipo == null)
                {
                    _RestriccionesTipo = new RestriccionesTipo();
                }
                return _RestriccionesTipo;
            }
            set
            {
                _RestriccionesTipo = value;
            }
        }
    }
}
