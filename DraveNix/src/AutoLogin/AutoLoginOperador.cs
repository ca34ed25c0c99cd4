/*
 * Serializable record that ties an Operador to an AutoLoginAplicacion and adds a Usuario and Clave
 * pair, a FechaInicio to FechaFin range and the int UsuarioRegistro. Its two object properties
 * create default instances on first read. So a fresh object already exposes a nested
 * AutoLoginAplicacion, whose own Aplicacion getter in turn yields a Campanas. Nothing here checks
 * that FechaFin comes after FechaInicio, or that Usuario and Clave are filled.
 */
using System;

namespace DraveNix.AutoLogin
{
    [Serializable]
    public class AutoLoginOperador
    {
        int _Id;
        Operador _Operador;
        AutoLoginAplicacion _AutoLoginAplicacion;
        string _Usuario;
        string _Clave;
        /// <summary>
        /// Both DateTime fields start at DateTime.MinValue, not null, so an unset range cannot be
        /// told apart from an explicit MinValue.
        /// </summary>
        DateTime _FechaInicio;
        DateTime _FechaFin;
        int _UsuarioRegistro;

        public int Id
        {
            get
            {
                return _Id;
            }

            set
            {
                _Id = value;
            }
        }

        public Operador Operador
        {
            get
            {
                // A null field is replaced by a new Operador on read, so callers never see null
                // here. Setting null only resets the property to a fresh default on the next get.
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

        public AutoLoginAplicacion AutoLoginAplicacion
        {
            get
            {
                if (_AutoLoginAplicacion == null)
                {
                    _AutoLoginAplicacion = new AutoLoginAplicacion();
                }
                return _AutoLoginAplicacion;
            }
            set
            {
                _AutoLoginAplicacion = value;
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

        public string Clave
        {
            get
            {
                return _Clave;
            }

            set
            {
                _Clave = value;
            }
        }

        public DateTime FechaInicio
        {
            get
            {
                return _FechaInicio;
            }

            set
            {
                _FechaInicio = value;
            }
        }

        public DateTime FechaFin
        {
            get
            {
                return _FechaFin;
            }

            set
            {
                _FechaFin = value;
            }
        }

        public int UsuarioRegistro
        {
            get
            {
                return _UsuarioRegistro;
            }

            set
            {
                _UsuarioRegistro = value;
            }
        }
    }
}
