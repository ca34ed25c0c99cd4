/*
 * Two serializable WMI records: WMIData pairs a WMIClaseId with a string value, and WMIClase pairs
 * a WMIClaseId with a WMI class and property name.
 */
namespace AgenteEntidades
{
    [System.Serializable]
    public class WMIData
    {
        private int _WMIClaseId;
        private string _WMIValor;
        public int WMIClaseId
        {
            get { return _WMIClaseId; }
            set { _WMIClaseId = value; }
        }
        public string WMIValor
        {
            get { return _WMIValor; }
            set { _WMIValor = value; }
        }

        public WMIData() { }
    }
    /// <summary>
    /// No reference joins WMIClase to WMIData; their only common member is the integer WMIClaseId,
    /// so matching a value to its class and property means comparing that id.
    /// </summary>
    [System.Serializable]
    public class WMIClase
    {
        private int _WMIClaseId;
        private string _WMIClass;
        private string _WMIProperty;

        public int WMIClaseId
        {
            get { return _WMIClaseId; }
            set { _WMIClaseId = value; }
        }
        public string WMIClass
        {
            get { return _WMIClass; }
            set { _WMIClass = value; }
        }
        public string WMIProperty
        {
            get { return _WMIProperty; }
            set { _WMIProperty= value; }
        }

        public WMIClase() { }
    }
}
