/*
 * Serializable rule entry with an optional RestriccionId, five strings (Descripcion, RKey, RValue,
 * RInfo, RType), an optional RSisOper and a RestriccionesTipo. The two constructors differ only in
 * whether TipoId gets set. In both cases the RestriccionesTipo is built lazily by its getter.
 */
using DraveNix.Restricciones;
using System;

namespace DraveNix.Restricciones
{
    [Serializable]
    public class Restricciones
    {
        int? _RestriccionId;
        string _Descripcion;
        string _RKey;
        /// <summary>
        /// Values are stored exactly as given. RValue and RType are plain strings, and nothing
        /// converts or validates them.
        /// </summary>
        string _RValue;
        string _RInfo;
        string _RType;
        int? _RSisOper;
        RestriccionesTipo _RestriccionesTipo;

        public Restricciones()
        {

        }

        public Restricciones(int RestriccionTipoId)
        {
            // Reading RestriccionesTipo here triggers its lazy creation, so the new object carries
            // its own RestriccionesTipo with TipoId set. For example, new Restricciones(7) yields
            // RestriccionesTipo.TipoId 7. That object's Restricciones list is empty and does not
            // contain this entry.
            RestriccionesTipo.TipoId = RestriccionTipoId;
        }

        public int? RestriccionId
        {
            get
            {
                return _RestriccionId;
            }

            set
            {
                _RestriccionId = value;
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

        public string RKey
        {
            get
            {
                return _RKey;
            }

            set
            {
                _RKey = value;
            }
        }

        public string RValue
        {
            get
            {
                return _RValue;
            }

            set
            {
                _RValue = value;
            }
        }

        public string RInfo
        {
            get
            {
                return _RInfo;
            }

            set
            {
                _RInfo = value;
            }
        }

        public string RType
        {
            get
            {
                return _RType;
            }

            set
            {
                _RType = value;
            }
        }

        public int? RSisOper
        {
            get
            {
                return _RSisOper;
            }

            set
            {
                _RSisOper = value;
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
