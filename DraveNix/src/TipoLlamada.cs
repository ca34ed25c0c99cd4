/*
 * Serializable ID and description pair. The ID is a string, not an int, and both values are null
 * until set.
 */
using System;

namespace DraveNix
{
    [Serializable]
    public class TipoLlamada
    {
        string _TipoLlamadaID;
        string _TipoLlamadaDescripcion;
        
        public string TipoLlamadaID
        {
            get { return _TipoLlamadaID; }
            set { _TipoLlamadaID = value; }
        }

        public string TipoLlamadaDescripcion
        {
            get { return _TipoLlamadaDescripcion; }
            set { _TipoLlamadaDescripcion = value; }
        }
    }
}
