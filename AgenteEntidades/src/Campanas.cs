/*
 * Serializable pair of a campaign code and name, set through the two-argument constructor or
 * through the properties; the empty constructor leaves both null.
 */
namespace AgenteEntidades
{
    [System.Serializable]
    public class Campanas
    {
        private string _Codigo;
        private string _NombreCampana;
        public Campanas() { }
        public Campanas(string Codigo, string NombreCampana)
        {
            this._Codigo = Codigo;
            this._NombreCampana = NombreCampana;
        }
        public string Codigo
        {
            get { return _Codigo; }
            set { _Codigo = value; }
        }
        public string NombreCampana
        {
            get { return _NombreCampana; }
            set { _NombreCampana = value; }
        }
    }
}
