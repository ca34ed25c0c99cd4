/*
 * Serializable parent that groups five lists of entries under an optional TipoId with Descripcion
 * and Estado strings: Restricciones, RutaBorrar, ExcepcionUsuarios, NoBorrar and
 * ExtensionesBorrar. Each list getter creates an empty List on first read, so callers can add
 * entries without a null check. Each entry type also holds a RestriccionesTipo of its own. Nothing
 * here sets that back reference when an entry is added, so parent and child are linked only if the
 * caller assigns both sides.
 */
using System;
using System.Collections.Generic;

namespace DraveNix.Restricciones
{
    [Serializable]
    public class RestriccionesTipo
    {
        /// <summary>
        /// A RestriccionesTipo created through an entry's parameterless constructor keeps TipoId
        /// null. The entries' int constructors fill it in.
        /// </summary>
        int? _TipoId;
        string _Descripcion;
        string _Estado;
        List<Restricciones> _Restricciones;
        List<RutaBorrar> _RutaBorrar;
        List<ExcepcionUsuarios> _ExcepcionUsuarios;
        List<NoBorrar> _NoBorrar;
        List<ExtensionesBorrar> _ExtensionesBorrar;

        public int? TipoId
        {
            get
            {
                return _TipoId;
            }

            set
            {
                _TipoId = value;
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

        public string Estado
        {
            get
            {
                return _Estado;
            }

            set
            {
                _Estado = value;
            }
        }

        public List<Restricciones> Restricciones
        {
            get
            {
                if (_Restricciones == null)
                {
                    // The same pattern holds in all five getters. A null field, whether never set
                    // or set to null, becomes a new empty list on the next read. The setter stores
                    // the caller's list reference without copying it.
                    _Restricciones = new List<Restricciones>();
                }
                return _Restricciones;
            }
            set
            {
                _Restricciones = value;
            }
        }

        public List<RutaBorrar> RutaBorrar
        {
            get
            {
                if (_RutaBorrar == null)
                {
                    _RutaBorrar = new List<RutaBorrar>();
                }
                return _RutaBorrar;
            }
            set
            {
                _RutaBorrar = value;
            }
        }

        public List<ExcepcionUsuarios> ExcepcionUsuarios
        {
            get
            {
                if (_ExcepcionUsuarios == null)
                {
                    _ExcepcionUsuarios = new List<ExcepcionUsuarios>();
                }
                return _ExcepcionUsuarios;
            }
            set
            {
                _ExcepcionUsuarios = value;
            }
        }

        public List<NoBorrar> NoBorrar
        {
            get
            {
                if (_NoBorrar == null)
                {
                    _NoBorrar = new List<NoBorrar>();
                }
                return _NoBorrar;
            }
            set
            {
                _NoBorrar = value;
            }
        }

        public List<ExtensionesBorrar> ExtensionesBorrar
        {
            get
            {
                if (_ExtensionesBorrar == null)
                {
                    _ExtensionesBorrar = new List<ExtensionesBorrar>();
                }
                return _ExtensionesBorrar;
            }
            set
            {
                _ExtensionesBorrar = value;
            }
        }
    }
}
