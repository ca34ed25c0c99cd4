/*
 * Holds one step as a mutable record: an identifier, a position, a name, a type string, five
 * untyped string parameters, an error-continuation value, a result text and a link back to its
 * Tarea. Every property is a plain get/set over its backing field with no validation, except
 * Tarea, which creates an empty Tarea on first read when none is set. Nothing here ties a step to
 * Tarea.Pasos, so setting one side does not update the other.
 */
using Microsoft.Win32;
using System;
using System.Runtime.CompilerServices;

namespace LoggerUpdaterBE
{
    public class Paso
    {
        private int _Codigo;
        private Int32 _Orden;
        private string _Nombre;
        private string _Tipo;
        private string _Param1;
        private string _Param2;
        private string _Param3;
        private string _Param4;
        private string _Param5;
        private string _ContinuarError;
        private Tarea _Tarea;
        private string _Resultado;


        public int Codigo
        {
            get
            {
                return _Codigo;
            }
            set
            {
                _Codigo = value;
            }
        }

        /// <summary>
        /// Orden is stored exactly as given, and nothing here enforces uniqueness or ordering among
        /// the steps of a Tarea, so any sorting by it is left to callers.
        /// </summary>
        public Int32 Orden
        {
            get
            {
                return _Orden;
            }
            set
            {
                _Orden = value;
            }
        }
        
        public string Nombre
        {
            get
            {
                return _Nombre;
            }
            set
            {
                _Nombre = value;
            }
        }

        /// <summary>
        /// Tipo is a free string with no check against any set of codes, so an unknown or
        /// differently cased value is kept unchanged.
        /// </summary>
        public string Tipo
        {
            get
            {
                return _Tipo;
            }
            set
            {
                _Tipo = value;
            }
        }

        public string Param1
        {
            get
            {
                return _Param1;
            }
            set
            {
                _Param1 = value;
            }
        }

        public string Param2
        {
            get
            {
                return _Param2;
            }
            set
            {
                _Param2 = value;
            }
        }

        public string Param3
        {
            get
            {
                return _Param3;
            }
            set
            {
                _Param3 = value;
            }
        }

        public string Param4
        {
            get
            {
                return _Param4;
            }
            set
            {
                _Param4 = value;
            }
        }

        public string Param5
        {
            get
            {
                return _Param5;
            }
            set
            {
                _Param5 = value;
            }
        }

        /// <summary>
        /// ContinuarError is a string rather than a bool, so its meaning depends on how readers
        /// interpret the text, and it stays null when never set.
        /// </summary>
        public string ContinuarError
        {
            get
            {
                return _ContinuarError;
            }
            set
            {
                _ContinuarError = value;
            }
        }

        public Tarea Tarea
        {
            get
            {
                // The getter never returns null: a missing or null-assigned Tarea is replaced by a
                // new empty one, so reading Tarea after setting it to null yields a fresh object
                // with Codigo 0.
                if (_Tarea == null)
                {
                    _Tarea = new Tarea();
                }
                return _Tarea;
            }
            set
            {
                _Tarea = value;
            }
        }

        public string Resultado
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
    }
}
