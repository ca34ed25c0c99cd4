/*
 * Serializable holder of an int ServicioId and two strings, with no logic. Campanas creates a
 * default one on demand, in which ServicioId is 0 and both strings are null.
 */
using System;

namespace DraveNix
{
    [Serializable]
    public class Servicio
    {
        int _ServicioId;
        string _ServicioDescripcion;
        string _CodigoInterno;

        public int ServicioId
        {
            get { return _ServicioId; }
            set { _ServicioId = value; }
        }

        public string ServicioDescripcion
        {
            get { return _ServicioDescripcion; }
            set { _ServicioDescripcion = value; }
        }

        public string CodigoInterno
        {
            get
            {
                return _CodigoInterno;
            }

            set
            {
                _CodigoInterno = value;
            }
        }
    }
}
