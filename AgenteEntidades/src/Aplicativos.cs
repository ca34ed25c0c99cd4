/*
 * Serializable holder for an application's path, name and process, with a derived RutaProceso that
 * joins path and process.
 */
namespace AgenteEntidades
{
    [System.Serializable]
    public class Aplicativos
    {
        private string _RutaAplicacion;
        private string _Aplicacion;
        private string _Proceso;

        public Aplicativos() { }

        public Aplicativos(string RutaAplicacion, string Aplicacion, string Proceso) 
        {
            _RutaAplicacion = RutaAplicacion;
            _Aplicacion = Aplicacion;
            _Proceso = Proceso;
        }

        public string RutaAplicacion 
        {
            get { return _RutaAplicacion; }
            set { _RutaAplicacion = value; }
        }
        public string Aplicacion {
            get { return _Aplicacion; }
            set { _Aplicacion = value; }
        }
        public string Proceso
        {
            get { return _Proceso; }
            set { _Proceso = value; }
        }
        /// <summary>
        /// Computed on each read and never stored: RutaAplicacion "C:\Apps" with Proceso "x.exe"
        /// gives "C:\Apps|x.exe", and a null part concatenates as empty, giving "|x.exe".
        /// </summary>
        public string RutaProceso 
        {
            get { return _RutaAplicacion + "|" + _Proceso; }
        }
    }
}
