/*
 * Serializable entry with an optional UsuarioId, Dominio and Usuario strings, and a
 * RestriccionesTipo that is created when first read.
 */
using System;

namespace DraveNix.Restricciones
{
    [Serializable]
    public class ExcepcionUsuarios
    {
        int? _UsuarioId;
        string _Dominio;
        string _Usuario;

        RestriccionesTipo _RestriccionesTipo;
        /// <summary>
        /// The parameterless constructor leaves every field null. RestriccionesTipo is still built
        /// when first read, with TipoId null.
        /// </summary>
        public ExcepcionUsuarios() { }

        public ExcepcionUsuarios(int RestriccionesTipoId)
        {
            // This goes through the lazy getter, so it creates a new RestriccionesTipo with only
            // TipoId set. For example, new ExcepcionUsuarios(4) gives RestriccionesTipo.TipoId 4,
            // with Descripcion and Estado null. It is not linked to any RestriccionesTipo whose
            // list holds this entry.
            RestriccionesTipo.TipoId = RestriccionesTipoId;
        }

        public int? UsuarioId
        {
            get
            {
                return _UsuarioId;
            }

            set
            {
                _UsuarioId = value;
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
