/*
 * Serializable entry holding an optional NoBorrarId, Descripcion and Acceso strings, and a
 * RestriccionesTipo that is created on demand.
 */
using System;

namespace DraveNix.Restricciones
{
    [Serializable]
    public class NoBorrar
    {
        int? _NoBorrarId;
        string _Descripcion;
        string _Acceso;

        RestriccionesTipo _RestriccionesTipo;
        public NoBorrar() { }

        public NoBorrar(int RestriccionesTipoId)
        {
            // Example: new NoBorrar(2) reads RestriccionesTipo as a new instance whose TipoId is 2
            // and whose lists stay empty until filled.
            RestriccionesTipo.TipoId = RestriccionesTipoId;
        }

        public int? NoBorrarId
        {
            get
            {
                return _NoBorrarId;
            }

            set
            {
                _NoBorrarId = value;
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

        public string Acceso
        {
            get
            {
                return _Acceso;
            }

            set
            {
                _Acceso = value;
            }
        }

        public RestriccionesTipo RestriccionesTipo
        {
            get
            {
                // The setter can replace the type with an instance shared with other entries.
                // Setting null makes the next read build another empty one.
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
