/*
 * Serializable pair of an int ProcesoId and a HostName string, with no logic. ProcesoId is
 * non-nullable, so an unset value reads as 0 while HostName reads null.
 */
using System;

namespace DraveNix
{
    [Serializable]
    public class CapturaDatos
    {
        int _ProcesoId;
        string _HostName;

        public int ProcesoId
        {
            get
            {
                return _ProcesoId;
            }

            set
            {
                _ProcesoId = value;
            }
        }

        public string HostName
        {
            get
            {
                return _HostName;
            }

            set
            {
                _HostName = value;
            }
        }
    }
}
