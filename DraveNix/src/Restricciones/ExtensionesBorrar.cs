/*
 * Serializable entry with an optional ExtensionId, an Extension string and a lazily created
 * RestriccionesTipo. It is built the same way as ExcepcionUsuarios.
 */
using System;

namespace DraveNix.Restricciones
{ 
    [Serializable] 
    public class ExtensionesBorrar
    {
        int? _ExtensionId;
        string _Extension;

        RestriccionesTipo _RestriccionesTipo;
        public ExtensionesBorrar() { }

        public ExtensionesBorrar(int RestriccionesTipoId)
        {
            // Creates a fresh RestriccionesTipo through the getter and sets only its TipoId.
            // Adding this entry to some RestriccionesTipo.ExtensionesBorrar list does not point it
            // back at that parent.
            RestriccionesTipo.TipoId = RestriccionesTipoId;
        }

        public int? ExtensionId
        {
            get
            {
                return _ExtensionId;
            }

            set
            {
                _ExtensionId = value;
            }
        }

        public string Extension
        {
            get
            {
                return _Extension;
            }

            set
            {
                _Extension = value;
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
