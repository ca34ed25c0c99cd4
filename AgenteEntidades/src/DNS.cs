/*
 * Serializable record of one DNS entry: its description plus integer ids for itself, its equipment
 * and its network card.
 */
namespace AgenteEntidades
{
    [System.Serializable]
    public class DNS
    {
        private int _DNSId;
        private string _DNSDescripcion;
        private int _EquipoId;
        private int _TarjetaRedId;

        public DNS() { }

        /// <summary>
        /// Sets only the description, so DNSId, EquipoId and TarjetaRedId stay 0 until assigned;
        /// adding the object to a TarjetaRed's DNS list does not fill them.
        /// </summary>
        public DNS(string DNSDescripcion)
        {
            _DNSDescripcion = DNSDescripcion;
        }

        public int DNSId 
        {
            get { return _DNSId; }
            set { _DNSId = value; }
        }
        public string DNSDescripcion
        {
            get { return _DNSDescripcion; }
            set { _DNSDescripcion = value; }
        }
        public int EquipoId
        {
            get { return _EquipoId; }
            set { _EquipoId = value; }
        }
        public int TarjetaRedId
        {
            get { return _TarjetaRedId; }
            set { _TarjetaRedId = value; }
        }
    }
}
