/*
 * Holds a task as a mutable record: an identifier, a name, its list of Paso steps, an execution
 * time, a numeric PuestoId and a status string. Only Pasos has logic, creating an empty list on
 * first read, while the other properties are plain field accessors.
 */
using System;
using System.Collections.Generic;

namespace LoggerUpdaterBE
{
    public class Tarea
    {
        private int _Codigo;
        private string _Nombre;
        private List<Paso> _Pasos;
        private DateTime _FechaEjecucion;
        private int _PuestoId;
        private string _Estado;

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

        public List<Paso> Pasos
        {
            get
            {
                // The empty list is assigned through the Pasos setter and then returned from the
                // field, so callers can add steps without a null check, and assigning null makes
                // the next read create a new empty list.
                if (_Pasos == null)
                {
                    Pasos = new List<Paso>();
                }
                return _Pasos;
            }
            set
            {
                _Pasos = value;
            }
        }

        /// <summary>
        /// When unset, FechaEjecucion holds DateTime.MinValue, the default for the struct.
        /// </summary>
        public DateTime FechaEjecucion
        {
            get
            {
                return _FechaEjecucion;
            }
            set
            {
                _FechaEjecucion = value;
            }
        }

        public int PuestoId
        {
            get
            {
                return _PuestoId;
            }
            set
            {
                _PuestoId = value;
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

    }
}
