/*
 * Serializable property bag of strings, nullable ints, a bool, a date and a nested Servicio. It is
 * embedded by AutoLoginAplicacion, CampanasPlataformaOperadorBE, CampanasUso and OperadorXCampana,
 * and collected in Operador.Aplicaciones. Apart from Servicio, which is created on first read, and
 * ThisInst, which returns the object itself, every property only stores and returns its value. No
 * field is derived from another, and nothing is validated.
 */
using System;

namespace DraveNix
{
    [Serializable]
    public class Campanas
    {
        int _Id;
        string _CodCampa;
        /// <summary>
        /// IdCampa is nullable and separate from Id. An unset IdCampa reads null, while an unset Id
        /// reads 0.
        /// </summary>
        int? _IdCampa;
        string _NomApp;
        string _Rutapp;
        string _ServidorApp;
        string _ADOConnectDB;
        string _TipoLlamada;
        string _ParamUser;
        /// <summary>
        /// This is the only reference-typed field that is created on demand. The string fields stay
        /// null until assigned.
        /// </summary>
        private Servicio _Servicio;
        string _CTIOlePath;
        string _NombreProceso;
        string _TipoAplicativo;
        string _Propietario;
        string _SinParametrosAC;
        /// <summary>
        /// ServicioDescripcion and AreaDescripcion are plain strings on this object. They are not
        /// read from the nested Servicio or from any Operador.
        /// </summary>
        string _ServicioDescripcion;
        string _AreaDescripcion;
        string _EnviarUDP;
        int? _AutoLoginOperadorId;
        /// <summary>
        /// Defaults to false, so a new instance is never marked SerRepresentativo until a caller
        /// sets it.
        /// </summary>
        bool _SerRepresentativo;

        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public string CodCampa
        {
            get { return _CodCampa; }
            set { _CodCampa = value; }
        }

        public int? IdCampa
        {
            get { return _IdCampa; }
            set { _IdCampa = value; }
        }

        public string NomApp
        {
            get { return _NomApp; }
            set { _NomApp = value; }
        }

        public string Rutapp
        {
            get { return _Rutapp; }
            set { _Rutapp = value; }
        }

        public string ServidorApp
        {
            get { return _ServidorApp; }
            set { _ServidorApp = value; }
        }

        public string ADOConnectDB
        {
            get { return _ADOConnectDB; }
            set { _ADOConnectDB = value; }
        }

        public string TipoLlamada
        {
            get { return _TipoLlamada; }
            set { _TipoLlamada = value; }
        }

        public string ParamUser
        {
            get { return _ParamUser; }
            set { _ParamUser = value; }
        }

        public Servicio Servicio
        {
            get
            {
                // Creates a default Servicio when the field is null, so
                // Servicio.ServicioDescripcion can be read without a null check. The
                // ServicioDescripcion string on this class is a separate value and is not synced
                // with it.
                if (_Servicio == null)
                {
                    _Servicio = new Servicio();
                }
                return _Servicio;
            }
            set { _Servicio = value; }
        }

        /// <summary>
        /// Returns this same object, not a copy, so anything written through ThisInst changes this
        /// instance. It has no setter.
        /// </summary>
        public Campanas ThisInst
        {
            get
            {
                return this;
            }
        }

        public string CTIOlePath
        {
            get
            {
                return _CTIOlePath;
            }

            set
            {
                _CTIOlePath = value;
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

        public string Propietario
        {
            get
            {
                return _Propietario;
            }

            set
            {
                _Propietario = value;
            }
        }

        public string SinParametrosAC
        {
            get
            {
                return _SinParametrosAC;
            }

            set
            {
                _SinParametrosAC = value;
            }
        }

        public string ServicioDescripcion
        {
            get
            {
                return _ServicioDescripcion;
            }

            set
            {
                _ServicioDescripcion = value;
            }
        }

        public string AreaDescripcion
        {
            get
            {
                return _AreaDescripcion;
            }

            set
            {
                _AreaDescripcion = value;
            }
        }

        public string EnviarUDP
        {
            get
            {
                return _EnviarUDP;
            }

            set
            {
                _EnviarUDP = value;
            }
        }

        public int? AutoLoginOperadorId
        {
            get
            {
                return _AutoLoginOperadorId;
            }

            set
            {
                _AutoLoginOperadorId = value;
            }
        }

        public bool SerRepresentativo
        {
            get
            {
                return _SerRepresentativo;
            }

            set
            {
                _SerRepresentativo = value;
            }
        }

        /// <summary>
        /// These auto-properties behave like the fields above: ValidarIntegrador defaults to null
        /// and UltimoUso to DateTime.MinValue until set.
        /// </summary>
        public string ValidarIntegrador { get; set; }

        public DateTime UltimoUso { get; set; }
    }
}
