/*
 * Serializable description of one network card: description, MAC address, gateway, DHCP and WINS
 * servers as strings, integer ids for the card and its equipment, and a lazily created list of DNS
 * entries. Each DNS also has its own TarjetaRedId and EquipoId, which nothing here fills in.
 */
using System.Collections.Generic;

namespace AgenteEntidades
{
    [System.Serializable]
    public class TarjetaRed
    {
        private int _TarjetaRedId;
        private string _Descripcion;
        private string _MACAddress;
        private string _GateWay;
        private string _DHCPServer;
        private string _WINSPrimaryServer;
        private string _WINSSecondaryServer;
        private List<DNS> _DNS;
        private int _EquipoId;

        public TarjetaRed() { }
        /// <summary>
        /// Takes every string field but leaves TarjetaRedId and EquipoId at 0 and the DNS list null
        /// until first read; no format check is made on the MAC or server strings.
        /// </summary>
        public TarjetaRed(string descripcion, string macAddress, string gateWay, string DHCPServer, string WINSPrimaryServer, string WINSSecondaryServer)
        {
            _Descripcion= descripcion;
            _MACAddress= macAddress;
            _GateWay= gateWay;
            _DHCPServer= DHCPServer;
            _WINSPrimaryServer= WINSPrimaryServer;
            _WINSSecondaryServer= WINSSecondaryServer;
        }

        public int TarjetaRedId
        {
            get { return _TarjetaRedId; }
            set { _TarjetaRedId = value; }
        }
        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }
        public string MACAddress
        {
            get { return _MACAddress; }
            set { _MACAddress = value; }
        }
        public string GateWay
        {
            get { return _GateWay; }
            set { _GateWay = value; }
        }
        public string DHCPServer
        {
            get { return _DHCPServer; }
            set { _DHCPServer = value; }
        }
        public string WINSPrimaryServer
        {
            get { return _WINSPrimaryServer; }
            set { _WINSPrimaryServer = value; }
        }
        public string WINSSecondaryServer
        {
            get { return _WINSSecondaryServer; }
            set { _WINSSecondaryServer = value; }
        }
        /// <summary>
        /// Property and element type share the name DNS; inside List&lt;&gt; the name resolves to
        /// the type, since only types are looked up there.
        /// </summary>
        public List<DNS> DNS 
        {
            get 
            {
                if (_DNS == null)
                {
                    _DNS = new List<DNS>();
                }
                return _DNS;
            }
            set { _DNS = value; } 
        }
        public int EquipoId
        {
            get { return _EquipoId; }
            set { _EquipoId = value; }
        }
    }
}
