/*
 * Serializable data holder that pairs a Campanas instance with two free strings, Script and
 * Caption. It has no behaviour beyond storing and returning values.
 */
using System;

namespace DraveNix.AutoLogin
{
    [Serializable]
    public class AutoLoginAplicacion
    {
        Campanas _Aplicacion;
        string _Script;
        string _Caption;

        public Campanas Aplicacion
        {
            get
            {
                // Reading Aplicacion never yields null. A null field, including one set to null
                // through the setter, is replaced by a new default Campanas on the next get.
                if (_Aplicacion == null)
                {
                    _Aplicacion = new Campanas();
                }
                return _Aplicacion;
            }
            set
            {
                _Aplicacion = value;
            }
        }

        public string Script
        {
            get
            {
                return _Script;
            }

            set
            {
                _Script = value;
            }
        }

        public string Caption
        {
            get
            {
                return _Caption;
            }

            set
            {
                _Caption = value;
            }
        }
    }
}
