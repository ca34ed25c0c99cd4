/*
 * Serializable record nested by several other types here. It holds Usuario and Clave strings, a
 * name, area, employee, company and category fields, plus a list of Campanas under Aplicaciones.
 * Only Aplicaciones has logic: it creates an empty list on first read. Most numbers are nullable,
 * so an unset value reads null. OperadorId and Resultado are plain ints that default to 0.
 */
using System;
using System.Collections.Generic;

namespace DraveNix
{
    [Serializable]
    public class Operador
    {
        /// <summary>
        /// Non-nullable, so a new Operador reports OperadorId 0. Identificador below is nullable
        /// and separate from it.
        /// </summary>
        int _OperadorId;
        int? _Identificador;
        string _Usuario;
        string _Clave;
        string _NombreOperador;
        int? _Categoria;
        int? _Plataforma;
        /// <summary>
        /// Resultado is a plain int set by callers. Nothing here computes it, and it reads 0 until
        /// assigned.
        /// </summary>
        int _Resultado;
        int? _EmpleadoCodigo;
        string _EmpleadoDni;
        int? _AreaCodigo;
        /// <summary>
        /// This AreaDescripcion is independent of Campanas.AreaDescripcion; neither is copied into
        /// the other.
        /// </summary>
        string _AreaDescripcion;
        string _Mail;
        /// <summary>
        /// Elements are Campanas instances. The list may hold duplicates or nulls, since nothing
        /// here checks what is added.
        /// </summary>
        List<DraveNix.Campanas> _Aplicaciones;
        int? _Empresa;
        int? _CargoCodigo;
        int? _FlagBoton;

        public int OperadorId
        {
            get { return _OperadorId; }
            set { _OperadorId = value; }
        }

        public int? Identificador
        {
            get { return _Identificador; }
            set { _Identificador = value; }
        }

        public string Usuario
        {
            get { return _Usuario; }
            set { _Usuario = value; }
        }

        public string Clave
        {
            get { return _Clave; }
            set { _Clave = value; }
        }

        public string NombreOperador
        {
            get { return _NombreOperador; }
            set { _NombreOperador = value; }
        }

        public int? Categoria
        {
            get { return _Categoria; }
            set { _Categoria = value; }
        }

        public int? Plataforma
        {
            get { return _Plataforma; }
            set { _Plataforma = value; }
        }

        public int Resultado
        {
            get
            {
                return _Resultado;
            }

            set
            {
                _Resultado = value;
            }
        }

        public int? EmpleadoCodigo
        {
            get
            {
                return _EmpleadoCodigo;
            }

            set
            {
                _EmpleadoCodigo = value;
            }
        }

        public string EmpleadoDni
        {
            get
            {
                return _EmpleadoDni;
            }

            set
            {
                _EmpleadoDni = value;
            }
        }

        public int? AreaCodigo
        {
            get
            {
                return _AreaCodigo;
            }

            set
            {
                _AreaCodigo = value;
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

        public string Mail
        {
            get
            {
                return _Mail;
            }

            set
            {
                _Mail = value;
            }
        }

        public List<Campanas> Aplicaciones
        {
            get
            {
                // A null field, including one cleared through the setter, is replaced by a new
                // empty list on the next read. Callers can therefore Add directly, and the added
                // items stay in this same list instance.
                if (_Aplicaciones == null)
                {
                    _Aplicaciones = new List<Campanas>();
                }
                return _Aplicaciones;
            }

            // Assigning a list stores that reference, not a copy, so later changes to the caller's
            // list show up here.
            set
            {
                _Aplicaciones = value;
            }
        }

        public int? Empresa
        {
            get
            {
                return _Empresa;
            }

            set
            {
                _Empresa = value;
            }
        }

        public int? CargoCodigo
        {
            get
            {
                return _CargoCodigo;
            }

            set
            {
                _CargoCodigo = value;
            }
        }

        public int? FlagBoton
        {
            get
            {
                return _FlagBoton;
            }

            set
            {
                _FlagBoton = value;
            }
        }

        /// <summary>
        /// These auto-properties default to null. BloquearHerramientas is a string, not a bool.
        /// </summary>
        public string Dominio { get; set; }

        public string DominioUsuario { get; set; }

        public string BloquearHerramientas { get; set; }
    }
}
