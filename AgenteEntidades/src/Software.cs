/*
 * Serializable record of a software entry's name and version, with integer ids for itself and its
 * equipment.
 */
namespace AgenteEntidades
{
    [System.Serializable]
    public class Software
    {
        private int _EquipoId;
        private int _SoftwareId;
        private string _Nombre;
        private string _Version;

        public int EquipoId
        {
            get { return _EquipoId; }
            set { _EquipoId = value; }
        }
        public int SoftwareId
        {
            get { return _SoftwareId; }
            set { _SoftwareId = value; }
        }

        public Software() { }

        /// <summary>
        /// Sets only name and version, so EquipoId and SoftwareId remain 0 until assigned; adding
        /// the object to EquipoInfo.Software does not set them.
        /// </summary>
        public Software(string nombre, string version)
        {
            _Nombre = nombre;
            _Version = version;
        }

        public string Nombre 
        {
            get { return _Nombre; }
            set { _Nombre = value; }
        }
        public string Version
        {
            get { return _Version; }
            set { _Version = value; }
        }
        
    }
}
